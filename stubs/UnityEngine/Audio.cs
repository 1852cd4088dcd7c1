// Stand-in for UnityEngine's audio (AudioSource, AudioClip): records what is played; no sound.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		/// <summary>The calls made, in order: "Play", "Stop", "PlayOneShot NAME".</summary>
		public readonly List<string> Calls = new List<string>();

		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }

		public void Play () { Calls.Add("Play"); isPlaying = true; }
		public void Stop () { Calls.Add("Stop"); isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { Calls.Add("PlayOneShot " + (clip == null ? "" : clip.name)); }
	}
}
