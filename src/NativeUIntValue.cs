/*
 * Wraps a UIntPtr as serial value kind 15, exposing it through typed accessors and the untyped
 * Value property, and converting other serial kinds into it in AssignFrom.
 */
using System;

internal sealed class NativeUIntValue : SerialValue
{
	/// <summary>
	/// 记录内容
	/// </summary>
	private UIntPtr record;

	public NativeUIntValue() : base(15)
	{

	}
	/// <summary>
	/// 获取记录
	/// </summary>
	/// <returns></returns>
	public UIntPtr GetNativeValue()
	{
		return this.record;
	}

	/// <summary>
	/// 赋值记录
	/// </summary>
	/// <param name="arg"></param>
	public void SetNativeValue(UIntPtr arg)
	{
		this.record = arg;
	}

	public override SerialValue Clone()
	{
		NativeUIntValue clone = new NativeUIntValue();
		clone.SetNativeValue(this.record);
		clone.SetTag(this.GetTag());
		return clone;
	}

	public override object Value
	{
		get
		{
			return this.GetNativeValue();
		}
		set
		{
			// Unboxing needs a boxed UIntPtr; any other boxed type throws InvalidCastException.
			this.SetNativeValue((UIntPtr)value);
		}
	}

	public override SerialValue AssignFrom(SerialValue arg)
	{
		// The tag is copied before the kind check, so an unsupported kind still overwrites it
		// before the exception is thrown.
		this.SetTag(arg.GetTag());
		switch (arg.GetKind()) {
			case 15:
				this.SetNativeValue(((NativeUIntValue)arg).GetNativeValue());
				return this;
			case 14:
				// Going through uint zero-extends: an Int32 of -1 stores 0xFFFFFFFF, not all ones.
				this.SetNativeValue((UIntPtr)(uint)((IntValue)arg).GetInt32());
				return this;
			case 1:
				this.SetNativeValue((UIntPtr)(ulong)((LongNode)arg).GetInt64());
				return this;
			case 6:
				this.SetNativeValue((UIntPtr)(uint)((UInt16Node)arg).Value());
				return this;
			case 9:
				this.SetNativeValue((UIntPtr)((DoubleNode)arg).GetDouble());
				return this;
			case 3:
				this.SetNativeValue((UIntPtr)(ulong)((BoolValue)arg).GetValue());
				return this;
			case 19:
				this.SetNativeValue((UIntPtr)((ULongValue)arg).GetUInt64());
				return this;
			case 2:
				this.SetNativeValue((UIntPtr)((BoolNode)arg).GetValue());
				return this;
			case 24:
				this.SetNativeValue((UIntPtr)(ulong)((CharNode)arg).GetChar());
				return this;
			case 25:
				this.SetNativeValue(new UIntPtr(Convert.ToUInt64(((ComplexValue)arg).GetValue())));
				return this;
			case 0:
				this.SetNativeValue((UIntPtr)(ulong)((NullValue)arg).GetValue());
				return this;
			default:
				// Kinds without a case here are rejected, leaving the record unchanged.
				throw new ArgumentOutOfRangeException();
		}
	}
}
