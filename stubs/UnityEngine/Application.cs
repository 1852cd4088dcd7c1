// Stand-in for UnityEngine.Application and UnityEngine.Debug: scene loads, quit, platform, language and the log callbacks.
using System;
using StandIn;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback (string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		internal static void RaiseLog (string condition, string stackTrace, LogType type)
		{
			LogCallback handlers = logMessageReceived;
			if (handlers != null) handlers(condition, stackTrace, type);
		}

		internal static void Reset () { logMessageReceived = null; }

		/// <summary>
		/// Both values are fixed, while Unity reports the real device's platform and system
		/// language.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		/// <summary>Loads the scene at the end of the current frame.</summary>
		public static void LoadLevel (int index) { Runtime.RequestScene(index); }
		public static void LoadLevelAsync (int index) { Runtime.RequestScene(index); }

		public static void Quit () { Runtime.QuitRequested = true; }

		/// <summary>
		/// This only prints the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log (object message) { Write(Convert.ToString(message), Environment.StackTrace, LogType.Log); }
		public static void LogError (object message) { Write(Convert.ToString(message), Environment.StackTrace, LogType.Error); }

		public static void LogException (Exception exception)
		{
			Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty, LogType.Exception);
		}

		static void Write (string condition, string stackTrace, LogType type)
		{
			switch (type)
			{
			case LogType.Log: Console.WriteLine(condition); break;
			case LogType.Exception: Console.WriteLine(condition + Environment.NewLine + stackTrace); break;
			default: Console.WriteLine(type + ": " + condition); break;
			}
			Application.RaiseLog(condition, stackTrace, type);
		}
	}
}
