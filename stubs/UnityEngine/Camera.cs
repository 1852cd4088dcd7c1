// Stand-in for UnityEngine.Camera: an orthographic camera looking along +z, view 10 world units high, width by the screen's aspect.
using StandIn;

namespace UnityEngine
{
	public class Camera : Component
	{
		const float halfHeight = 5f;
		static Camera found;

		/// <summary>The Camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				if (found != null && found.gameObject.activeInHierarchy && found.gameObject.tag == "MainCamera")
					return found;
				found = null;
				foreach (GameObject go in Runtime.AllGameObjects())
				{
					if (go == null || !go.activeInHierarchy || go.tag != "MainCamera") continue;
					Camera cam = Runtime.Peek<Camera>(go);
					if (cam != null) { found = cam; break; }
				}
				return found;
			}
		}

		static float halfWidth { get { return halfHeight * Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * 2f * halfWidth, c.y + (v.y - 0.5f) * 2f * halfHeight, c.z + v.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			float vx = (p.x - c.x) / (2f * halfWidth) + 0.5f;
			float vy = (p.y - c.y) / (2f * halfHeight) + 0.5f;
			return new Vector3(vx * Screen.width, vy * Screen.height, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		}

		/// <summary>
		/// Returns a default Ray whatever point is given, where Unity casts a ray from the camera
		/// through that screen point.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 s) { return new Ray(); }
	}
}
