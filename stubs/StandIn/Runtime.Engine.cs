// Stand-in for the Unity player's engine loop: scenes, the object registry, lifecycle messages, frames and the virtual clock.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static partial class Runtime
	{
		const int FramesPerSecond = 30;

		static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		// Scene objects and their MonoBehaviours, in creation order (prefabs are kept out).
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<GameObject> builtObjects;
		static int frameCount;
		static int pendingScene = -1;

		/// <summary>Raised at the end of every frame, before the clock advances.</summary>
		public static event Action FrameEnded;

		/// <summary>Raised by Reset, so other stand-ins can drop their own static state too.</summary>
		public static event Action Resetting;

		public static bool QuitRequested { get; set; }

		/// <summary>The index of the scene loaded last, -1 before any.</summary>
		public static int LoadedScene { get; private set; } = -1;

		public static float FrameSeconds { get { return 1f / FramesPerSecond; } }
		public static float Clock { get { return (float)((double)frameCount / FramesPerSecond); } }

		public static void RegisterScene (int index, Action build) { sceneBuilders[index] = build; }

		/// <summary>Keeps a prefab out of the scene (never updated, never awake); Instantiate makes live copies.</summary>
		public static void RegisterPrefab (string name, GameObject prefab)
		{
			prefabs[name] = prefab;
			SetPrefab(prefab, true);
		}

		public static GameObject GetPrefab (string name)
		{
			GameObject prefab;
			return prefabs.TryGetValue(name, out prefab) ? prefab : null;
		}

		/// <summary>The loaded objects, inactive ones included, in creation order.</summary>
		public static List<GameObject> AllGameObjects () { return objects.Where(o => o.IsAlive).ToList(); }

		/// <summary>The component of that type (or a subclass) on the object, without adding one.</summary>
		public static Component Peek (GameObject gameObject, Type type)
		{
			foreach (Component c in gameObject.components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static T Peek<T> (GameObject gameObject) where T : class { return Peek(gameObject, typeof(T)) as T; }

		/// <summary>Drops every object, scene, prefab, the clock and the quit flag, for a fresh run in the same process.</summary>
		public static void Reset ()
		{
			sceneBuilders.Clear();
			prefabs.Clear();
			foreach (GameObject o in objects) MarkDestroyed(o);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			builtObjects = null;
			frameCount = 0;
			pendingScene = -1;
			LoadedScene = -1;
			QuitRequested = false;
			Application.Reset();
			UnityEngine.Random.Reset();
			if (Resetting != null) Resetting();
		}

		/// <summary>Unloads the current scene (all but DontDestroyOnLoad objects), builds scene INDEX, fills its fields by rule, then sends every Awake.</summary>
		public static void LoadScene (int index)
		{
			Action build;
			if (!sceneBuilders.TryGetValue(index, out build)) throw new ArgumentException("no scene " + index);
			pendingScene = -1;
			foreach (GameObject o in objects.ToArray())
				if (o.IsAlive && o.transform.parentTransform == null && !o.persistent) Destroy(o);
			LoadedScene = index;
			builtObjects = new List<GameObject>();
			try
			{
				build();
				for (int i = 0; i < builtObjects.Count; i++) FillFields(builtObjects[i]);
			}
			finally
			{
				builtObjects = null;
			}
			foreach (MonoBehaviour mb in behaviours.ToArray()) RefreshBehaviour(mb);
		}

		internal static void RequestScene (int index) { pendingScene = index; }

		/// <summary>One frame: Start for new scripts, every Update, coroutines, invokes, OnGUI, a pending scene load; then FrameEnded and the clock.</summary>
		public static void Frame ()
		{
			MonoBehaviour[] current = behaviours.ToArray();
			foreach (MonoBehaviour mb in current)
			{
				if (mb.live && !mb.started && mb.IsAlive)
				{
					mb.started = true;
					object result = Send(mb, "Start");
					if (result is System.Collections.IEnumerator routine) StartCoroutine(mb, routine);
				}
			}
			foreach (MonoBehaviour mb in current)
				if (mb.live && mb.started && mb.IsAlive) Send(mb, "Update");
			RunCoroutines();
			RunInvokes();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.live && mb.IsAlive) Send(mb, "OnGUI");
			foreach (Object o in doomed.ToArray()) Destroy(o);
			doomed.Clear();
			if (pendingScene >= 0) LoadScene(pendingScene);
			if (FrameEnded != null) FrameEnded();
			frameCount++;
		}

		/// <summary>Runs frames for that many seconds of the virtual clock.</summary>
		public static void Wait (float seconds)
		{
			int frames = (int)Math.Round(seconds * FramesPerSecond);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		// ---- the object registry ----

		internal static void Register (GameObject gameObject)
		{
			objects.Add(gameObject);
			if (builtObjects != null) builtObjects.Add(gameObject);
		}

		static void SetPrefab (GameObject gameObject, bool value)
		{
			gameObject.inPrefab = value;
			objects.Remove(gameObject);
			foreach (Component c in gameObject.components)
				if (c is MonoBehaviour mb) behaviours.Remove(mb);
			if (!value)
			{
				objects.Add(gameObject);
				foreach (Component c in gameObject.components)
					if (c is MonoBehaviour mb) behaviours.Add(mb);
			}
			foreach (Transform child in gameObject.transform.children) SetPrefab(child.owner, value);
		}

		internal static void KeepOnLoad (Object obj)
		{
			GameObject gameObject = obj as GameObject ?? (obj as Component)?.gameObject;
			if (gameObject == null) return;
			Transform root = gameObject.transform;
			while (root.parentTransform != null) root = root.parentTransform;
			root.owner.persistent = true;
		}

		/// <summary>True for an engine or plug-in component type that GetComponent may add (scene rule 3).</summary>
		internal static bool MakesUp (Type type)
		{
			return type.Assembly == typeof(Runtime).Assembly && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
				&& type != typeof(Component) && type != typeof(MonoBehaviour) && type != typeof(Transform);
		}

		internal static Component AddComponent (GameObject gameObject, Type type)
		{
			Component component = CreateComponent(gameObject, type);
			if (component is MonoBehaviour mb && builtObjects == null) RefreshBehaviour(mb);
			return component;
		}

		static Component CreateComponent (GameObject gameObject, Type type)
		{
			if (type == typeof(Transform)) return gameObject.transform;
			Component component = (Component)Activator.CreateInstance(type, true);
			component.owner = gameObject;
			gameObject.components.Add(component);
			if (component is MonoBehaviour mb && !gameObject.inPrefab) behaviours.Add(mb);
			return component;
		}

		// ---- lifecycle ----

		/// <summary>Brings one script in line with its object's state: Awake when first active, then OnEnable/OnDisable.</summary>
		internal static void RefreshBehaviour (MonoBehaviour mb)
		{
			if (builtObjects != null || !mb.IsAlive) return;
			bool active = mb.owner.activeInHierarchy;
			if (active && !mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
				if (!mb.IsAlive) return;
				active = mb.owner.activeInHierarchy;
			}
			bool want = active && mb.awoken;
			if (want && !mb.live)
			{
				mb.live = true;
				Send(mb, "OnEnable");
			}
			else if (!want && mb.live)
			{
				mb.live = false;
				Send(mb, "OnDisable");
			}
		}

		internal static void RefreshTree (GameObject gameObject)
		{
			if (builtObjects != null || gameObject.inPrefab) return;
			foreach (Component c in gameObject.components.ToArray())
				if (c is MonoBehaviour mb) RefreshBehaviour(mb);
			foreach (Transform child in gameObject.transform.children.ToArray()) RefreshTree(child.owner);
		}

		internal static void Reparented (Transform transform)
		{
			GameObject gameObject = transform.owner;
			Transform parent = transform.parentTransform;
			if (parent != null && parent.owner.inPrefab != gameObject.inPrefab) SetPrefab(gameObject, parent.owner.inPrefab);
			RefreshTree(gameObject);
		}

		static readonly List<Object> doomed = new List<Object>();

		/// <summary>Object.Destroy: as in Unity, the object goes at the end of the frame.</summary>
		internal static void DestroyLater (Object obj)
		{
			if ((object)obj != null && !doomed.Contains(obj)) doomed.Add(obj);
		}

		internal static void Destroy (Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			if (obj is GameObject gameObject)
			{
				List<GameObject> tree = new List<GameObject>();
				Collect(gameObject, tree);
				foreach (GameObject o in tree)
					foreach (Component c in o.components.ToArray())
						if (c is MonoBehaviour mb && mb.live) { mb.live = false; Send(mb, "OnDisable"); }
				foreach (GameObject o in tree)
					foreach (Component c in o.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
				Transform parent = gameObject.transform.parentTransform;
				if (parent != null) parent.children.Remove(gameObject.transform);
				gameObject.transform.parentTransform = null;
				foreach (GameObject o in tree) MarkDestroyed(o);
				objects.RemoveAll(o => o.destroyed);
				behaviours.RemoveAll(mb => !mb.IsAlive);
			}
			else if (obj is Component component)
			{
				if (component is Transform) return;
				if (component is MonoBehaviour mb)
				{
					if (mb.live) { mb.live = false; Send(mb, "OnDisable"); }
					if (mb.awoken) Send(mb, "OnDestroy");
					behaviours.Remove(mb);
				}
				component.owner.components.Remove(component);
				component.destroyed = true;
			}
			else obj.destroyed = true;
		}

		/// <summary>The object and every object below it, parents first.</summary>
		internal static void Collect (GameObject gameObject, List<GameObject> into)
		{
			into.Add(gameObject);
			foreach (Transform child in gameObject.transform.children) Collect(child.owner, into);
		}

		static void MarkDestroyed (GameObject gameObject)
		{
			gameObject.destroyed = true;
			foreach (Component c in gameObject.components) c.destroyed = true;
		}

		// ---- scene rule 1: what a scene file would have set ----

		static readonly Dictionary<Type, FieldInfo[]> sceneFields = new Dictionary<Type, FieldInfo[]>();

		static void FillFields (GameObject gameObject)
		{
			if (!gameObject.IsAlive) return;
			foreach (Component c in gameObject.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.GetType().Assembly == typeof(Runtime).Assembly) continue;
				foreach (FieldInfo field in SceneFields(c.GetType()))
				{
					if (field.GetValue(c) != null) continue;
					object value = MakeFieldValue(gameObject, field);
					if (value != null) field.SetValue(c, value);
				}
			}
		}

		static object MakeFieldValue (GameObject gameObject, FieldInfo field)
		{
			Type type = field.FieldType;
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (type.Assembly != typeof(Runtime).Assembly)
			{
				// A project script: the scene's instance of that class.
				foreach (GameObject o in objects)
				{
					if (!o.IsAlive) continue;
					Component found = Peek(o, type);
					if (found != null) return found;
				}
				return null;
			}
			if (type.IsAbstract) return null;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				Transform child = gameObject.transform.ChildNamed(field.Name);
				if (child == null)
				{
					child = new GameObject(field.Name).transform;
					child.SetParent(gameObject.transform, false);
				}
				if (type == typeof(GameObject)) return child.owner;
				return Peek(child.owner, type) ?? CreateComponent(child.owner, type);
			}
			return Activator.CreateInstance(type, true);
		}

		static FieldInfo[] SceneFields (Type type)
		{
			FieldInfo[] fields;
			if (sceneFields.TryGetValue(type, out fields)) return fields;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t.Assembly != typeof(Runtime).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					Type ft = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
					if (typeof(Object).IsAssignableFrom(ft)) list.Add(f);
				}
			}
			fields = list.ToArray();
			sceneFields[type] = fields;
			return fields;
		}
	}
}
