// Stands in for a fresh process: the game's static fields go back to what they held before its first run,
// so a second session in the same process (the tests) starts as a new start of the player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

static class Statics
{
	static List<KeyValuePair<FieldInfo, object>> initial;

	public static void Restore(Assembly game)
	{
		if (initial == null)
		{
			initial = new List<KeyValuePair<FieldInfo, object>>();
			foreach (Type type in game.GetTypes())
			{
				if (type.IsGenericTypeDefinition) continue;
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsLiteral && !field.IsInitOnly) initial.Add(new KeyValuePair<FieldInfo, object>(field, Copy(field.GetValue(null))));
			}
			return;
		}
		foreach (KeyValuePair<FieldInfo, object> pair in initial) pair.Key.SetValue(null, Copy(pair.Value));
	}

	static object Copy(object value)
	{
		if (value is Array array) return array.Clone();
		if (value is IList list && value.GetType().IsGenericType) return Activator.CreateInstance(value.GetType(), list);
		if (value is Hashtable table) return table.Clone();
		return value;
	}
}
