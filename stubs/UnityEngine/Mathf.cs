// Stand-in for UnityEngine.Mathf and UnityEngine.Random (a seeded generator of its own).
namespace UnityEngine
{
	public static class Mathf
	{
		public static float Clamp01 (float value) { return Clamp(value, 0f, 1f); }

		public static float Clamp (float value, float min, float max)
		{
			if (value < min) return min;
			if (value > max) return max;
			return value;
		}

		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed
		{
			set { generator = new System.Random(value); }
		}

		/// <summary>An int in [min, max); min when max &lt;= min.</summary>
		public static int Range (int min, int max)
		{
			if (max <= min) return min;
			return generator.Next(min, max);
		}

		internal static void Reset () { generator = new System.Random(); }
	}
}
