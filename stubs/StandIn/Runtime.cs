// Stand-in for the Unity player's runtime: the settings of this run that the other stand-ins share.
// (The engine-core stand-in grows this class: scenes, frames, the virtual clock.)
using System.IO;

namespace StandIn
{
	public static partial class Runtime
	{
		static string dataDir = "data";

		/// <summary>Where saves, preferences and the game-server stand-in's state live (--data DIR).</summary>
		public static string DataDir
		{
			get { Directory.CreateDirectory(dataDir); return dataDir; }
			set { dataDir = value; }
		}

		/// <summary>True when the Player started with --offline: the platform has no network.</summary>
		public static bool Offline { get; set; }
	}
}
