/*
 * Holds a ulong as serial value kind 19; the Value setter and AssignFrom turn boxed numbers and
 * other serial kinds into it, mostly with casts that wrap or truncate rather than fail.
 */
using System;

/// <summary>
/// 无符号 64 位值记录类
/// </summary>
internal sealed class ULongValue : SerialValue
{
	/// <summary>
	/// 储存记录
	/// </summary>
	private ulong record;

	/// <summary>
	/// 新建记录类
	/// </summary>
	public ULongValue() : base(19)
	{

	}
	/// <summary>
	/// 获取记录
	/// </summary>
	/// <returns></returns>
	public ulong GetUInt64()
	{
		return this.record;
	}

	/// <summary>
	/// 赋值记录
	/// </summary>
	/// <param name="arg"></param>
	public void SetUInt64(ulong arg)
	{
		this.record = arg;
	}

	public override object Value
	{
		get
		{
			return this.GetUInt64() ;
		}
		set
		{
			// With default unchecked arithmetic, short, int and long wrap, so -1 becomes
			// 18446744073709551615; float and double drop the fraction, so 3.9 becomes 3.
			if (value is short shortValue) {
				this.SetUInt64((ulong)shortValue);
			} else if (value is int intValue) {
				this.SetUInt64((ulong)intValue);
			} else if (value is long longValue) {
				this.SetUInt64((ulong)longValue);
			} else if (value is float floatValue) {
				this.SetUInt64((ulong)floatValue);
			} else if (value is double doubleValue) {
				this.SetUInt64((ulong)doubleValue);
			} else {
				// Other types go through Convert.ToUInt64, which throws OverflowException on
				// negative values, so sbyte -1 fails where int -1 wraps.
				this.SetUInt64(Convert.ToUInt64(value));
			}
		}
	}

	/// <summary>
	/// 克隆记录
	/// </summary>
	/// <returns></returns>
	public override SerialValue Clone()
	{
		ULongValue clone = new ULongValue();
		clone.SetUInt64(this.record);
		clone.SetTag(this.GetTag());
		return clone;
	}

	/// <summary>
	/// 利用记录重新赋值
	/// </summary>
	/// <param name="arg"></param>
	/// <returns></returns>
	public override SerialValue AssignFrom(SerialValue arg)
	{
		// The tag is taken before the kind check, so an unsupported kind overwrites it and then
		// throws ArgumentOutOfRangeException.
		this.SetTag ( arg.GetTag());
		switch (arg.GetKind () ) {
			case 13:
				this.SetUInt64((ulong)Convert.ToByte(((ByteNode)arg).GetByte()));
				return this;
			case 14:
				// A signed Int32 sign-extends: -1 stores 0xFFFFFFFFFFFFFFFF.
				this.SetUInt64((ulong)((IntValue)arg).GetInt32());
				return this;
			case 20:
				this.SetUInt64((ulong)((IntNode)arg).GetInt32());
				return this;
			case 1:
				this.SetUInt64((ulong)((LongNode)arg).GetInt64());
				return this;
			case 5:
				this.SetUInt64((ulong)((FloatNode)arg).GetSingle());
				return this;
			case 6:
				this.SetUInt64((ulong)((UInt16Node)arg).Value());
				return this;
			case 9:
				this.SetUInt64((ulong)((DoubleNode)arg).GetDouble());
				return this;
			case 3:
				this.SetUInt64((ulong)((BoolValue)arg).GetValue());
				return this;
			case 19:
				this.SetUInt64(((ULongValue)arg).GetUInt64());
				return this;
			case 25:
				this.SetUInt64(Convert.ToUInt64(((ComplexValue)arg).GetValue()));
				return this;
			case 2:
				this.SetUInt64(Convert.ToUInt64(((BoolNode)arg).GetValue()));
				return this;
			case 4:
				// The pointer goes through long, so its bits are kept and a negative value reads
				// as a large unsigned number.
				this.SetUInt64((ulong)(long)(IntPtr)((IntPtrNode)arg).GetPointer());
				return this;
			case 15:
				this.SetUInt64((ulong)((NativeUIntValue)arg).GetNativeValue());
				return this;
			case 24:
				this.SetUInt64((ulong)((CharNode)arg).GetChar());
				return this;
			case 0:
				this.SetUInt64((ulong)((NullValue)arg).GetValue());
				return this;
			default:
				throw new ArgumentOutOfRangeException();
		}
	}
}
