// Stand-in for UnityEngine's small enums and attributes (SendMessageOptions, LogType, RuntimePlatform, SystemLanguage, SerializeField...).
using System;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum LogType { Error, Assert, Warning, Log, Exception }

	/// <summary>
	/// This enum and the next number their members from zero, unlike Unity's values for them.
	/// </summary>
	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum SystemLanguage { Chinese, English, ChineseSimplified, ChineseTraditional }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}
