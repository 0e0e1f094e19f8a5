using System;

/// <summary>
/// 不支持取值和赋值的记录类
/// </summary>
internal abstract class OpaqueValue : SerialValue
{
	/// <summary>
	/// 新建记录项
	/// </summary>
	/// <param name="kind"></param>
	public OpaqueValue(int kind) : base(kind)
	{

	}

	public override object Value
	{
		get
		{
			// Subclasses hold data that has no single boxed form, so any read or write of Value
			// fails.
			throw new InvalidOperationException() ;
		}
		set
		{
			throw new InvalidOperationException() ;
		}
	}
}
