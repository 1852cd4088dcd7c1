// Stand-in for Anti-Cheat Toolkit's ObscuredDouble: a double kept in plain form (no encryption).
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredDouble : IConvertible
	{
		double value;

		ObscuredDouble(double value)
		{
			this.value = value;
		}

		public static implicit operator ObscuredDouble(double value) { return new ObscuredDouble(value); }
		public static implicit operator double(ObscuredDouble obscured) { return obscured.value; }

		public override string ToString() { return value.ToString(); }
		public string ToString(string format) { return value.ToString(format); }
		public override bool Equals(object obj) { return obj is ObscuredDouble && value.Equals(((ObscuredDouble)obj).value); }
		public override int GetHashCode() { return value.GetHashCode(); }

		// IConvertible: a boxed ObscuredDouble converts like the double it holds (JSON.JsonEncode, Convert.ToXxx).
		IConvertible Inner { get { return value; } }
		public TypeCode GetTypeCode() { return TypeCode.Double; }
		public bool ToBoolean(IFormatProvider provider) { return Inner.ToBoolean(provider); }
		public byte ToByte(IFormatProvider provider) { return Inner.ToByte(provider); }
		public char ToChar(IFormatProvider provider) { return Inner.ToChar(provider); }
		public DateTime ToDateTime(IFormatProvider provider) { return Inner.ToDateTime(provider); }
		public decimal ToDecimal(IFormatProvider provider) { return Inner.ToDecimal(provider); }
		public double ToDouble(IFormatProvider provider) { return value; }
		public short ToInt16(IFormatProvider provider) { return Inner.ToInt16(provider); }
		public int ToInt32(IFormatProvider provider) { return Inner.ToInt32(provider); }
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
