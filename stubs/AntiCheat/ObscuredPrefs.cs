// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs: typed preferences kept in plain JSON (prefs.json in the data folder).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		static string loadedPath;
		static Dictionary<string, object> prefs;

		/// <summary>Accepted and ignored: nothing is encrypted here.</summary>
		public static void SetNewCryptoKey(string key)
		{
		}

		public static bool HasKey(string key)
		{
			return Prefs().ContainsKey(key);
		}

		public static void SetBool(string key, bool value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static bool GetBool(string key, bool defaultValue = false) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }

		/// <summary>The stored value when the key holds one of type T, else the default.</summary>
		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Prefs().TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		static void Set(string key, object value)
		{
			Prefs()[key] = value;
			File.WriteAllText(loadedPath, JsonSerializer.Serialize(prefs));
		}

		/// <summary>The preferences of the current data folder, read from its file when the folder changed.</summary>
		static Dictionary<string, object> Prefs()
		{
			string path = Path.GetFullPath(Path.Combine(StandIn.Runtime.DataDir, "prefs.json"));
			if (path != loadedPath) {
				prefs = new Dictionary<string, object>();
				if (File.Exists(path)) {
					foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))) {
						JsonElement e = pair.Value;
						switch (e.ValueKind) {
						case JsonValueKind.True:
						case JsonValueKind.False:
							prefs[pair.Key] = e.GetBoolean();
							break;
						case JsonValueKind.Number:
							prefs[pair.Key] = e.GetSingle();
							break;
						case JsonValueKind.String:
							prefs[pair.Key] = e.GetString();
							break;
						}
					}
				}
				loadedPath = path;
			}
			return prefs;
		}
	}
}
