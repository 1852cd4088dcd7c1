// Stand-in for the device's touch screen, back key and on-screen keyboard: the Player's typed commands feed UnityEngine.Input here.
using System.Collections.Generic;
using UnityEngine;

namespace StandIn
{
	public static class InputFeed
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		static InputFeed ()
		{
			Runtime.FrameEnded += FrameEnded;
			Runtime.Resetting += Clear;
		}

		/// <summary>The object the current touch was put on (null when no touch).</summary>
		public static Transform Target { get; private set; }

		internal static bool Touching { get; private set; }
		internal static TouchPhase Phase { get; private set; }
		internal static Vector2 Position { get; private set; }

		/// <summary>A finger lands on target: the next frame sees one touch, phase Began, then Stationary.</summary>
		public static void Press (Transform target)
		{
			Target = target;
			Camera cam = Camera.main;
			Position = cam != null && target != null ? (Vector2)cam.WorldToScreenPoint(target.position) : new Vector2(0f, 0f);
			Phase = TouchPhase.Began;
			Touching = true;
		}

		/// <summary>The finger lifts: the next frame sees phase Ended at the same point, then no touch.</summary>
		public static void Release ()
		{
			if (Touching) Phase = TouchPhase.Ended;
		}

		/// <summary>The key goes down: GetKeyDown is true for the next frame only.</summary>
		public static void Key (KeyCode key)
		{
			keysDown.Add(key);
		}

		/// <summary>The on-screen keyboard returns text and is done.</summary>
		public static void Type (string text)
		{
			TouchScreenKeyboard.Typed(text);
		}

		internal static bool IsKeyDown (KeyCode key) { return keysDown.Contains(key); }

		static void Clear ()
		{
			keysDown.Clear();
			Touching = false;
			Target = null;
			TouchScreenKeyboard.latest = null;
			TouchScreenKeyboard.pending = null;
		}

		static void FrameEnded ()
		{
			keysDown.Clear();
			if (!Touching) return;
			if (Phase == TouchPhase.Ended) { Touching = false; Target = null; }
			else if (Phase == TouchPhase.Began) Phase = TouchPhase.Stationary;
		}
	}
}
