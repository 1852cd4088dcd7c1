// Stand-in for UnityEngine.Component and MonoBehaviour (coroutines, Invoke and messages by name).
using System;
using System.Collections;
using StandIn;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner == null ? null : owner.transform; } }

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		internal override string GetName () { return owner == null ? base.GetName() : owner.name; }
		internal override void SetName (string value) { if (owner == null) base.SetName(value); else owner.name = value; }
		internal override bool IsAlive { get { return !destroyed && owner != null && !owner.destroyed; } }

		/// <summary>
		/// This goes through GameObject.GetComponent, so a missing engine or plug-in component is
		/// added rather than null returned as in Unity.
		/// </summary>
		public T GetComponent<T> () { return owner.GetComponent<T>(); }
		public Component GetComponent (Type type) { return owner.GetComponent(type); }
	}

	public class MonoBehaviour : Component
	{
		// Lifecycle state kept by the engine: Awake sent, OnEnable sent (and not yet OnDisable), Start sent.
		internal bool awoken;
		internal bool live;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Runtime.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine (string methodName, object value) { return Runtime.StartCoroutine(this, methodName, value); }
		public void StopAllCoroutines () { Runtime.StopCoroutines(this); }
		public void Invoke (string methodName, float time) { Runtime.Invoke(this, methodName, time); }
	}
}
