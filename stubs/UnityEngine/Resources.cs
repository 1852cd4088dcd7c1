// Stand-in for UnityEngine.Resources and TextAsset: files of the Resources folder beside the running program, and the Player's prefabs.
using System;
using System.IO;
using System.Text;
using StandIn;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset () { }
		public TextAsset (string text) { this.text = text; bytes = Encoding.UTF8.GetBytes(text); }

		public string text { get; internal set; } = string.Empty;
		public byte[] bytes { get; internal set; } = new byte[0];
	}

	public static class Resources
	{
		/// <summary>A registered prefab of that name, else the file Resources/PATH.* (json/txt as text, others as bytes), else null.</summary>
		public static Object Load (string path)
		{
			GameObject prefab = Runtime.GetPrefab(path);
			if (prefab != null) return prefab;
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace('/', Path.DirectorySeparatorChar));
			string folder = Path.GetDirectoryName(full);
			string baseName = Path.GetFileName(full);
			if (!Directory.Exists(folder)) return null;
			foreach (string file in Directory.GetFiles(folder, baseName + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(file) != baseName) continue;
				string extension = Path.GetExtension(file).ToLowerInvariant();
				if (extension == ".meta") continue;
				byte[] data = File.ReadAllBytes(file);
				TextAsset asset = new TextAsset();
				asset.name = baseName;
				asset.bytes = data;
				if (extension == ".json" || extension == ".txt") asset.text = new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF');
				return asset;
			}
			return null;
		}

		public static void UnloadUnusedAssets () { }
	}
}
