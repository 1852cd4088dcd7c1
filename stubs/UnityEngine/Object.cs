// Stand-in for UnityEngine.Object: names, Unity's "destroyed equals null", Destroy and Instantiate.
using StandIn;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Object, this stub has no implicit bool conversion, so a liveness check must
	/// use == null rather than if (obj).
	/// </summary>
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName () { return objectName; }
		internal virtual void SetName (string value) { objectName = value; }

		/// <summary>False once destroyed (a component also dies with its GameObject).</summary>
		internal virtual bool IsAlive { get { return !destroyed; } }

		static bool IsNull (Object o) { return (object)o == null || !o.IsAlive; }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static void Destroy (Object obj) { Runtime.DestroyLater(obj); }
		public static void DestroyImmediate (Object obj) { Runtime.Destroy(obj); }
		public static void DontDestroyOnLoad (Object obj) { Runtime.KeepOnLoad(obj); }
		public static Object Instantiate (Object original) { return Runtime.Instantiate(original); }
		public static T Instantiate<T> (T original) where T : Object { return (T)Runtime.Instantiate(original); }
	}
}
