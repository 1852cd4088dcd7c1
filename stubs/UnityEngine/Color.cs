// Stand-in for UnityEngine.Color and UnityEngine.Rect.
using System;

namespace UnityEngine
{
	public struct Color : IEquatable<Color>
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }

		public static Color operator * (Color a, Color b) { return new Color(a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a); }
		public static implicit operator Color (Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
		/// <summary>
		/// The comparison is exact, while Unity's Color equality tolerates tiny differences.
		/// </summary>
		public static bool operator == (Color a, Color b) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
		public static bool operator != (Color a, Color b) { return !(a == b); }

		public bool Equals (Color other) { return this == other; }
		public override string ToString () { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
	}

	/// <summary>Nothing reads a rectangle back: nothing is drawn.</summary>
	public struct Rect
	{
		/// <summary>
		/// The arguments are dropped, while Unity's Rect keeps them.
		/// </summary>
		public Rect (float x, float y, float width, float height) { }
	}
}
