// Stand-in for Anti-Cheat Toolkit's ObscuredBool: a bool kept in plain form (no encryption).
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredBool
	{
		bool value;

		ObscuredBool(bool value)
		{
			this.value = value;
		}

		public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
		public static implicit operator bool(ObscuredBool obscured) { return obscured.value; }
	}
}
