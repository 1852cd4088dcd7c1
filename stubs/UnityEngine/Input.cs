// Stand-in for UnityEngine's input (Input, Touch, TouchPhase, KeyCode, TouchScreenKeyboard): fed by StandIn.InputFeed from typed commands.
using StandIn;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; }
	}

	public static class Input
	{
		public static int touchCount { get { return InputFeed.Touching ? 1 : 0; } }

		/// <summary>The one touch there can be; past the touches, an empty Touch.</summary>
		public static Touch GetTouch (int index)
		{
			if (index != 0 || !InputFeed.Touching) return default(Touch);
			return new Touch { phase = InputFeed.Phase, position = InputFeed.Position };
		}

		public static bool GetKeyDown (KeyCode key) { return InputFeed.IsKeyDown(key); }

		/// <summary>There is no mouse: taps come as touches.</summary>
		public static bool GetMouseButtonUp (int button) { return false; }

		public static Vector3 mousePosition { get { return InputFeed.Position; } }
	}

	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard latest;
		internal static string pending;

		public TouchScreenKeyboard (string text)
		{
			this.text = text;
			latest = this;
			if (pending != null) { Type(pending); pending = null; }
		}

		public string text { get; set; }
		public bool done { get; private set; }

		/// <summary>The most recently opened keyboard that is not done returns the text; with none open, the next one does.</summary>
		internal static void Typed (string typed)
		{
			if (latest != null && !latest.done) latest.Type(typed);
			else pending = typed;
		}

		void Type (string typed) { text = typed; done = true; }
	}
}
