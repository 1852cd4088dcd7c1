// Stand-in for UnityEngine.Transform: the scene hierarchy, positions, scales; Find creates a missing child (scene rule 2).
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPositionValue;
		Vector3 localScaleValue = Vector3.one;
		Quaternion localRotationValue = Quaternion.identity;

		internal Transform () { }

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent (Transform newParent) { SetParent(newParent, true); }

		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			if ((object)newParent == parentTransform) return;
			for (Transform t = newParent; t != null; t = t.parentTransform)
				if (t == this) return;
			Vector3 world = position;
			Vector3 worldScale = lossyScale;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			// Only the world position and scale are kept here; Unity's SetParent with
			// worldPositionStays also keeps the world rotation.
			if (worldPositionStays)
			{
				position = world;
				Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
				localScaleValue = new Vector3(Divide(worldScale.x, parentScale.x, localScaleValue.x),
					Divide(worldScale.y, parentScale.y, localScaleValue.y), Divide(worldScale.z, parentScale.z, localScaleValue.z));
			}
			Runtime.Reparented(this);
		}

		static float Divide (float value, float by, float fallback) { return by == 0f ? fallback : value / by; }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
			return children[index];
		}

		/// <summary>The direct child of that name, or a path "a/b"; a missing child is created, active (scene rule 2).</summary>
		public Transform Find (string path)
		{
			// Unity's Find returns null for a missing child, where this stub never returns null.
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = current.ChildNamed(part);
				if (next == null)
				{
					next = new GameObject(part).transform;
					next.SetParent(current, false);
				}
				current = next;
			}
			return current;
		}

		public Transform FindChild (string path) { return Find(path); }

		/// <summary>The first direct child of that name, or null; creates nothing.</summary>
		internal Transform ChildNamed (string childName)
		{
			foreach (Transform child in children)
				if (child.name == childName) return child;
			return null;
		}

		public Vector3 localPosition
		{
			get { return localPositionValue; }
			set { localPositionValue = value; }
		}

		/// <summary>
		/// Write-only here; Unity's localScale can also be read.
		/// </summary>
		public Vector3 localScale
		{
			set { localScaleValue = value; }
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 scale = localScaleValue;
				for (Transform t = parentTransform; t != null; t = t.parentTransform) scale = Vector3.Scale(scale, t.localScaleValue);
				return scale;
			}
		}

		/// <summary>World position: the parent chain of local positions, each scaled by its parents' scales (rotation ignored).</summary>
		public Vector3 position
		{
			get
			{
				Vector3 p = localPositionValue;
				for (Transform t = parentTransform; t != null; t = t.parentTransform) p = t.localPositionValue + Vector3.Scale(t.localScaleValue, p);
				return p;
			}
			set
			{
				if (parentTransform == null) { localPositionValue = value; return; }
				Vector3 origin = parentTransform.position;
				Vector3 scale = parentTransform.lossyScale;
				Vector3 d = value - origin;
				localPositionValue = new Vector3(Divide(d.x, scale.x, 0f), Divide(d.y, scale.y, 0f), Divide(d.z, scale.z, 0f));
			}
		}

		public Quaternion localRotation
		{
			get { return localRotationValue; }
			set { localRotationValue = value; }
		}

		/// <summary>
		/// Write-only, and it sets the local rotation even under a parent, unlike Unity, where
		/// rotation is in world space.
		/// </summary>
		public Quaternion rotation
		{
			set { localRotationValue = value; }
		}

		internal void CopyPlacement (Transform from)
		{
			localPositionValue = from.localPositionValue;
			localScaleValue = from.localScaleValue;
			localRotationValue = from.localRotationValue;
		}

		/// <summary>By index, re-reading childCount each step, as Unity does: children moved away during the loop are skipped, not an error.</summary>
		public IEnumerator GetEnumerator () { return new ChildEnumerator(this); }

		sealed class ChildEnumerator : IEnumerator
		{
			readonly Transform outer;
			int index = -1;

			public ChildEnumerator (Transform outer) { this.outer = outer; }
			public object Current { get { return outer.GetChild(index); } }
			public bool MoveNext () { return ++index < outer.childCount; }
			public void Reset () { index = -1; }
		}
	}

	public class UnityException : System.Exception
	{
		public UnityException (string message) : base(message) { }
	}
}
