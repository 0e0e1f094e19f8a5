using System;

/// <summary>
/// 字符串值记录类
/// </summary>
internal sealed class StringValue : SerialValue
{
	/// <summary>
	/// 记录内容
	/// </summary>
	private string text;

	/// <summary>
	/// 新建记录类
	/// </summary>
	public StringValue() : base(7)
	{

	}
	/// <summary>
	/// 获取记录
	/// </summary>
	/// <returns></returns>
	public string GetText()
	{
		return this.text;
	}

	/// <summary>
	/// 赋值记录
	/// </summary>
	/// <param name="arg"></param>
	public void SetText(string arg)
	{
		this.text = arg;
	}

	public override object Value
	{
		get
		{
			return this.GetText() ;
		}
		set
		{
			// A non-string value throws InvalidCastException; null is stored as null.
			this.SetText((string)value);
		}
	}

	/// <summary>
	/// 利用记录重新赋值
	/// </summary>
	/// <param name="arg"></param>
	/// <returns></returns>
	public override SerialValue AssignFrom(SerialValue arg)
	{
		// The tag changes even if the kind is then rejected.
		this.SetTag( arg.GetTag());
		switch (arg.GetKind()) {
			case 2:
				// Only kind 2 and other strings convert; the cast fails if that value is not a
				// string.
				this.SetText((string)((BoolNode)arg).GetValue());
				return this;
			case 7:
				this.SetText(((StringValue)arg).GetText());
				return this;
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// 克隆记录
	/// </summary>
	/// <returns></returns>
	public override SerialValue Clone()
	{
		StringValue clone = new StringValue();
		clone.SetText(this.text);
		clone.SetTag(this.GetTag());
		return clone;
	}
}
