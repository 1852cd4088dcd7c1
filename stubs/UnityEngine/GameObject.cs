// Stand-in for UnityEngine.GameObject: components, active flags, tag and layer, SendMessage by name.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool persistent;
		internal bool inPrefab;
		readonly Transform ownTransform;

		public GameObject (string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			Runtime.Register(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public bool activeSelf { get { return activeFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || inPrefab) return false;
				for (Transform t = ownTransform; t != null; t = t.parentTransform)
					if (!t.owner.activeFlag) return false;
				return true;
			}
		}

		public void SetActive (bool value)
		{
			if (activeFlag == value) return;
			activeFlag = value;
			Runtime.RefreshTree(this);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type) { return Runtime.AddComponent(this, type); }

		public T GetComponent<T> () { return (T)(object)GetComponent(typeof(T)); }

		/// <summary>The component of that type; an engine or plug-in component the object lacks is added (scene rule 3).</summary>
		public Component GetComponent (Type type)
		{
			Component found = Runtime.Peek(this, type);
			// Unity returns null for a component the object lacks, but here an engine or plug-in
			// type that is missing is added and returned.
			if (found == null && Runtime.MakesUp(type)) found = AddComponent(type);
			return found;
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Runtime.SendMessage(this, methodName, value, options);
		}
	}
}
