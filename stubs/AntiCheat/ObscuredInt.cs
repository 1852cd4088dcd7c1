// Stand-in for Anti-Cheat Toolkit's ObscuredInt: an int kept in plain form (no encryption).
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt : IConvertible
	{
		int value;

		ObscuredInt(int value)
		{
			this.value = value;
		}

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt obscured) { return obscured.value; }
		public static ObscuredInt operator ++(ObscuredInt obscured) { return new ObscuredInt(obscured.value + 1); }
		public static ObscuredInt operator --(ObscuredInt obscured) { return new ObscuredInt(obscured.value - 1); }

		public override string ToString() { return value.ToString(); }
		public string ToString(string format) { return value.ToString(format); }
		public override bool Equals(object obj) { return obj is ObscuredInt && value.Equals(((ObscuredInt)obj).value); }
		public override int GetHashCode() { return value.GetHashCode(); }

		// IConvertible: a boxed ObscuredInt converts like the int it holds (JSON.JsonEncode, Convert.ToXxx).
		IConvertible Inner { get { return value; } }
		public TypeCode GetTypeCode() { return TypeCode.Int32; }
		public bool ToBoolean(IFormatProvider provider) { return Inner.ToBoolean(provider); }
		public byte ToByte(IFormatProvider provider) { return Inner.ToByte(provider); }
		public char ToChar(IFormatProvider provider) { return Inner.ToChar(provider); }
		public DateTime ToDateTime(IFormatProvider provider) { return Inner.ToDateTime(provider); }
		public decimal ToDecimal(IFormatProvider provider) { return Inner.ToDecimal(provider); }
		public double ToDouble(IFormatProvider provider) { return Inner.ToDouble(provider); }
		public short ToInt16(IFormatProvider provider) { return Inner.ToInt16(provider); }
		public int ToInt32(IFormatProvider provider) { return value; }
		public long ToInt64(IFormatProvider provider) { return Inner.ToInt64(provider); }
		public sbyte ToSByte(IFormatProvider provider) { return Inner.ToSByte(provider); }
		public float ToSingle(IFormatProvider provider) { return Inner.ToSingle(provider); }
		public string ToString(IFormatProvider provider) { return value.ToString(provider); }
		public object ToType(Type conversionType, IFormatProvider provider) { return Inner.ToType(conversionType, provider); }
		public ushort ToUInt16(IFormatProvider provider) { return Inner.ToUInt16(provider); }
		public uint ToUInt32(IFormatProvider provider) { return Inner.ToUInt32(provider); }
		public ulong ToUInt64(IFormatProvider provider) { return Inner.ToUInt64(provider); }
	}
}
