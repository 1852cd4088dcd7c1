// Stand-in for UnityEngine's legacy Animation: a clip plays for its length on the virtual clock (0.5 s where the scene would have set it), then stops.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum QueueMode { CompleteOthers }

	public class AnimationClip : Object { }

	public class Animation : Component
	{
		const float StandInLength = 0.5f;

		struct Run { public string clip; public float start; public float end; }

		readonly HashSet<string> clips = new HashSet<string>();
		readonly List<Run> runs = new List<Run>();

		/// <summary>Drops the finished runs; all of them when the object is inactive (Unity stops its animations).</summary>
		void Prune ()
		{
			if (!gameObject.activeInHierarchy) runs.Clear();
			else runs.RemoveAll(r => r.end <= Time.time);
		}

		public bool Play (string animation)
		{
			runs.Clear();
			if (!gameObject.activeInHierarchy) return false;
			clips.Add(animation);
			runs.Add(new Run { clip = animation, start = Time.time, end = Time.time + StandInLength });
			return true;
		}

		public bool Play () { return Play(""); }

		public void CrossFade (string animation) { Play(animation); }

		public void PlayQueued (string animation) { PlayQueued(animation, QueueMode.CompleteOthers); }

		/// <summary>Starts the clip when what is playing ends.</summary>
		public void PlayQueued (string animation, QueueMode queue)
		{
			Prune();
			if (!gameObject.activeInHierarchy) return;
			float start = Time.time;
			foreach (Run r in runs) if (r.end > start) start = r.end;
			clips.Add(animation);
			runs.Add(new Run { clip = animation, start = start, end = start + StandInLength });
		}

		public void Stop () { runs.Clear(); }

		public bool isPlaying { get { Prune(); return runs.Count > 0; } }

		public bool IsPlaying (string name)
		{
			Prune();
			foreach (Run r in runs) if (r.clip == name && r.start <= Time.time) return true;
			return false;
		}

		/// <summary>Every clip plays for the stand-in length, as the scene would have given none.</summary>
		public void AddClip (AnimationClip clip, string newName) { clips.Add(newName); }

		/// <summary>The clips this component is known to have: those added and those played by name.</summary>
		public int GetClipCount () { return clips.Count; }
	}
}
