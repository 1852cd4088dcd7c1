// Stand-in for UnityEngine's legacy Animation: a clip plays for its length on the virtual clock (0.5 s where the scene would have set it), then stops.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public class AnimationClip : Object
	{
		/// <summary>Seconds; a scene would have set it, so a stand-in length to start with.</summary>
		public float length { get; set; } = Animation.StandInLength;
	}

	public class AnimationState
	{
		internal AnimationState () { }
	}

	public class Animation : Behaviour
	{
		internal const float StandInLength = 0.5f;

		struct Run { public string clip; public float start; public float end; }

		readonly Dictionary<string, float> clips = new Dictionary<string, float>();
		readonly List<Run> runs = new List<Run>();

		/// <summary>The clip name last given to Play, PlayQueued or CrossFade ("" for the default clip).</summary>
		public string LastPlayed { get; private set; }

		float Length (string clip)
		{
			if (!clips.ContainsKey(clip)) clips[clip] = StandInLength;
			return clips[clip];
		}

		/// <summary>Drops the finished runs; all of them when the object is inactive (Unity stops its animations).</summary>
		void Prune ()
		{
			if (!gameObject.activeInHierarchy) runs.Clear();
			else runs.RemoveAll(r => r.end <= Time.time);
		}

		public bool Play (string animation)
		{
			runs.Clear();
			LastPlayed = animation;
			if (!gameObject.activeInHierarchy) return false;
			runs.Add(new Run { clip = animation, start = Time.time, end = Time.time + Length(animation) });
			return true;
		}

		public bool Play () { return Play(""); }

		public void CrossFade (string animation) { Play(animation); }

		public AnimationState PlayQueued (string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }

		/// <summary>CompleteOthers starts the clip when what is playing ends; PlayNow starts it at once.</summary>
		public AnimationState PlayQueued (string animation, QueueMode queue)
		{
			Prune();
			LastPlayed = animation;
			if (!gameObject.activeInHierarchy) return null;
			float start = Time.time;
			if (queue == QueueMode.CompleteOthers)
				foreach (Run r in runs) if (r.end > start) start = r.end;
			runs.Add(new Run { clip = animation, start = start, end = start + Length(animation) });
			return new AnimationState();
		}

		public void Stop () { runs.Clear(); }

		public bool isPlaying { get { Prune(); return runs.Count > 0; } }

		public bool IsPlaying (string name)
		{
			Prune();
			foreach (Run r in runs) if (r.clip == name && r.start <= Time.time) return true;
			return false;
		}

		public void AddClip (AnimationClip clip, string newName)
		{
			clips[newName] = clip != null ? clip.length : StandInLength;
		}

		/// <summary>The clips this component is known to have: those added and those played by name.</summary>
		public int GetClipCount () { return clips.Count; }
	}
}
