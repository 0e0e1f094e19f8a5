/// <summary>
/// 字节缓冲数据源类
/// </summary>
internal sealed class SubBufferSource : IDataSource
{
	/// <summary>
	/// 所属数据源
	/// </summary>
	private readonly IDataSource source;

	/// <summary>
	/// 缓冲字节
	/// </summary>
	private readonly byte[] bytes;
	
	/// <summary>
	/// Delegates with the whole array; a null bytes throws NullReferenceException here, before the
	/// constructor's null checks run.
	/// </summary>
	public SubBufferSource(IDataSource source, byte[] bytes) :this(source,bytes,0,bytes.Length)
	{
		
	}
	/// <summary>
	/// 新建字节缓冲数据源对象
	/// </summary>
	/// <param name="source">所属数据源</param>
	/// <param name="bytes">源字节</param>
	/// <param name="start">起始位置</param>
	/// <param name="length">截取长度</param>
	public SubBufferSource(IDataSource source, byte[] bytes,int start ,int length)
	{
		if (source == null) {
			throw new System.ArgumentNullException(MessageTable.GetString(-583038680));
		}

		if (bytes == null) {
			throw new System.ArgumentNullException(MessageTable.GetString(-583040479));
		}

		this.source = source;
		// The slice is copied, so later changes to the caller's array do not reach this source;
		// start and length are range-checked only by Array.Copy.
		this.bytes = new byte[length];
		System.Array.Copy(bytes, start, this.bytes, 0, length);
	}

	/// <summary>
	/// 获取缓冲字节的副本
	/// </summary>
	/// <returns></returns>
	public byte[] CloneBytes()
	{
		// Returns a fresh copy each call so callers cannot alter the stored bytes.
		return (byte[])this.bytes.Clone();
	}

	public IDataSource GetSource()
	{
		return this.source;
	}
}
