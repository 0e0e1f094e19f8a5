/*
 * Wraps a single bool as a stack value of kind 13, which is passed to the base constructor.
 * GetValue and SetValue box and unbox the flag, and SetValue goes through Convert.ToBoolean.
 * CopyValueFrom turns another stack value of a recognised kind into a bool, and Clone makes a
 * separate instance with the same flag and tag.
 */
using System;

/// <summary>
/// Represents a Boolean value.
/// </summary>
internal sealed class BoolValue : IStackValue
{
	private bool flag;
	/// <summary>
	/// Initializes a new instance of the BoolValue class. 
	/// </summary>
	public BoolValue() : base(13)
	{
	}
	public bool GetFlag()
	{
		return flag;
	}
	public void SetFlag(bool value)
	{
		flag = value;
	}
	public override object GetValue()
	{
		return this.GetFlag();
	}
	public override void SetValue(object value)
	{
		this.SetFlag(System.Convert.ToBoolean(value));
	}
	public override IStackValue CopyValueFrom(IStackValue source)
	{
		this.SetTag(source.GetTag());
		// The tag is copied before the kind is checked, so an unsupported kind still leaves the
		// source's tag set when the exception is thrown. Numeric kinds become true when nonzero:
		// an int 0 gives false and -3 gives true.
		switch(source.GetKind())
		{
			case 13:
				this.SetFlag(((BoolValue)source).GetFlag());
				break;
			case 1:
				this.SetFlag(System.Convert.ToBoolean(((IntValue)source).Number()));
				break;
			case 3:
				this.SetFlag(System.Convert.ToBoolean(((Int64Value)source).GetInt64()));
				break;
			case 20:
				this.SetFlag(System.Convert.ToBoolean(((IntValue2)source).GetInt32()));
				break;
			case 9:
				this.SetFlag(System.Convert.ToBoolean(((LongValue)source).GetInt64()));
				break;
			case 19:
				this.SetFlag(System.Convert.ToBoolean(((ULongValue)source).Value()));
				break;
			case 6:
				this.SetFlag(System.Convert.ToBoolean(((UShortValue)source).Number()));
				break;
			case 4:
				this.SetFlag(System.Convert.ToBoolean(((DecimalValue)source).GetDecimal()));
				break;
			case 15:
				this.SetFlag(System.Convert.ToBoolean(((NativeUIntValue)source).Value()));
				break;
			case 2:
				this.SetFlag(System.Convert.ToBoolean(((ObjectValue)source).GetObject()));
				break;
			case 5:
				this.SetFlag(System.Convert.ToBoolean(((SByteValue)source).GetSByte()));
				break;
			case 14:
				this.SetFlag(System.Convert.ToBoolean(((Int32Operand)source).GetInt32()));
				break;
			case 25:
				this.SetFlag(System.Convert.ToBoolean(((ConvertibleValue)source).GetConvertible()));
				break;
			default:
				throw new ArgumentOutOfRangeException();
		}
		// Returns this, so the call can be chained.
		return this;
	}
	public override IStackValue Clone()
	{
		BoolValue copy = new BoolValue();
		copy.SetFlag(this.flag);
		copy.SetTag(this.GetTag());
		return copy;
	}
}
