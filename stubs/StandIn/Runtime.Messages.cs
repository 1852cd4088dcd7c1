// Stand-in for the Unity player's message dispatch: script methods by name (private too), coroutines, Invoke, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static partial class Runtime
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();

		/// <summary>The instance method of that name with no or one parameter, private ones and base classes' included; null when none.</summary>
		static MethodInfo FindMethod (Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters) { found = m; break; }
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls the script's method of that name if it has one; an exception is logged and the caller goes on. Returns what the method returned.</summary>
		static object Send (MonoBehaviour target, string name, object value = null)
		{
			MethodInfo method = FindMethod(target.GetType(), name);
			if (method == null) return null;
			return Call(target, method, value);
		}

		static object Call (MonoBehaviour target, MethodInfo method, object value)
		{
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = null;
			if (parameters.Length == 1) args = new object[] { Argument(value, parameters[0].ParameterType) };
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		static object Argument (object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type)) return Convert.ChangeType(value, type);
			return value;
		}

		internal static void SendMessage (GameObject gameObject, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			if (gameObject.activeInHierarchy)
			{
				foreach (Component c in gameObject.components.ToArray())
				{
					if (!(c is MonoBehaviour mb) || !mb.IsAlive) continue;
					MethodInfo method = FindMethod(mb.GetType(), name);
					if (method == null) continue;
					received = true;
					Call(mb, method, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			// There is no check that the owner is active, so the coroutine runs to its first yield
			// at once; Unity refuses to start a coroutine on an inactive object and logs an error.
			Coroutine coroutine = new Coroutine(owner, routine);
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, string name, object value)
		{
			MethodInfo method = FindMethod(owner.GetType(), name);
			if (method == null)
			{
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = Call(owner, method, value) as IEnumerator;
			return routine == null ? null : StartCoroutine(owner, routine);
		}

		internal static void StopCoroutines (MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == (object)owner) c.finished = true;
		}

		/// <summary>Runs the coroutine up to its next yield; a yielded IEnumerator runs nested at once.</summary>
		static void Step (Coroutine coroutine)
		{
			coroutine.lastStepFrame = frameCount;
			coroutine.waitingFor = null;
			while (!coroutine.finished)
			{
				IEnumerator top = coroutine.stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					coroutine.finished = true;
					return;
				}
				if (!moved)
				{
					coroutine.stack.Pop();
					if (coroutine.stack.Count == 0) coroutine.finished = true;
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested)
				{
					coroutine.stack.Push(nested);
					continue;
				}
				coroutine.waitingFor = yielded;
				coroutine.waitStart = Clock;
				return;
			}
		}

		static bool StillWaiting (Coroutine coroutine)
		{
			if (coroutine.lastStepFrame == frameCount) return true;
			object waitingFor = coroutine.waitingFor;
			if (waitingFor is WaitForSeconds seconds) return Clock < coroutine.waitStart + seconds.seconds;
			if (waitingFor is WWW www) return !www.isDone;
			// Any other yielded value, a Coroutine or a WaitForEndOfFrame included, resumes on the
			// next frame. Unity waits for a yielded Coroutine to finish and resumes a
			// WaitForEndOfFrame at the end of the same frame.
			return false;
		}

		static void RunCoroutines ()
		{
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.finished) continue;
				if (!coroutine.owner.IsAlive || !coroutine.owner.owner.activeInHierarchy) { coroutine.finished = true; continue; }
				if (!StillWaiting(coroutine)) Step(coroutine);
			}
			coroutines.RemoveAll(c => c.finished);
		}

		// ---- Invoke ----

		internal static void Invoke (MonoBehaviour target, string name, float time) { invokes.Add((target, name, Clock + time)); }

		static void RunInvokes ()
		{
			if (invokes.Count == 0) return;
			foreach (var entry in invokes.ToArray())
			{
				if (entry.at > Clock) continue;
				invokes.Remove(entry);
				if (entry.target.IsAlive) Send(entry.target, entry.method);
			}
		}

		// ---- Instantiate: a deep copy of a GameObject hierarchy ----

		/// <summary>The code instantiates GameObjects only (prefabs and scene objects).</summary>
		internal static Object Instantiate (Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only GameObjects can be cloned here, and a component or other Object throws
			// InvalidCastException. Unity can also instantiate a component, by cloning its
			// GameObject.
			GameObject gameObject = (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<(Component from, Component to)> pairs = new List<(Component, Component)>();
			GameObject root = CloneTree(gameObject, null, map, pairs);
			root.name = gameObject.name + "(Clone)";
			root.transform.localPosition = gameObject.transform.position;
			foreach (var pair in pairs) CopyFields(pair.from, pair.to, map);
			RefreshTree(root);
			return root;
		}

		static GameObject CloneTree (GameObject original, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.activeFlag = original.activeFlag;
			copy.transform.CopyPlacement(original.transform);
			map[original] = copy;
			map[original.transform] = copy.transform;
			if (parent != null)
			{
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component cc = CreateComponent(copy, c.GetType());
				map[c] = cc;
				pairs.Add((c, cc));
			}
			foreach (Transform child in original.transform.children) CloneTree(child.owner, copy.transform, map, pairs);
			return copy;
		}

		static readonly Dictionary<Type, FieldInfo[]> copiedFields = new Dictionary<Type, FieldInfo[]>();

		static void CopyFields (Component from, Component to, Dictionary<object, object> map)
		{
			FieldInfo[] fields;
			Type type = from.GetType();
			if (!copiedFields.TryGetValue(type, out fields))
			{
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsInitOnly) list.Add(f);
				fields = list.ToArray();
				copiedFields[type] = fields;
			}
			// Every non-readonly field is copied, private and unserialized ones too, while Unity's
			// Instantiate copies only serialized fields. Remap points references to cloned objects
			// at their clones and copies arrays and List<T> so the clone does not share them.
			foreach (FieldInfo f in fields) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap (object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			if (value is Object && map.TryGetValue(value, out mapped)) return mapped;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					object element = copy.GetValue(i);
					if (element is Object && map.TryGetValue(element, out mapped)) copy.SetValue(mapped, i);
				}
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object element in list) copy.Add(element is Object && map.TryGetValue(element, out mapped) ? mapped : element);
				return copy;
			}
			return value;
		}
	}
}
