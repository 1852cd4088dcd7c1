// Stand-in for UnityEngine.Time: a virtual clock advancing 1/30 s a frame.
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Runtime.FrameSeconds; } }
		public static float time { get { return Runtime.Clock; } }
		public static float realtimeSinceStartup { get { return Runtime.Clock; } }
	}
}
