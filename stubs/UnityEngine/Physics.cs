// Stand-in for UnityEngine's picking (Physics.Raycast, Ray, RaycastHit, Collider, BoxCollider): a ray hits the object the touch was put on.
using StandIn;

namespace UnityEngine
{
	/// <summary>Nothing reads a ray back: Raycast picks by the touch's object.</summary>
	public struct Ray { }

	public struct RaycastHit
	{
		internal RaycastHit (Transform transform) { this.transform = transform; }

		public Transform transform { get; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
		public Vector3 center { get; set; }
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the object the current touch was put on (InputFeed.Target) when it is active and its
		/// BoxCollider is enabled; else nothing.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Transform target = InputFeed.Target;
			if (target == null || !target.gameObject.activeInHierarchy) return false;
			BoxCollider box = Runtime.Peek<BoxCollider>(target.gameObject);
			if (box == null || !box.enabled) return false;
			hitInfo = new RaycastHit(target);
			return true;
		}
	}
}
