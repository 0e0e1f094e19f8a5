internal static class VolatileHelper
{
	/// <summary>
	/// 恒为 0 的值
	/// </summary>
	private static int zero = 0;

	/// <summary>
	/// 写入目标，防止清零被优化掉
	/// </summary>
	private static int sink;

	/// <summary>
	/// 用 0 覆盖变量
	/// </summary>
	/// <param name="arg"></param>
	public static void Wipe(ref byte arg)
	{
		// Writing a value read from a volatile field, then publishing it to sink, keeps the JIT
		// from dropping the clearing store as dead.
		arg = (byte)System.Threading.Volatile.Read(ref zero);
		System.Threading.Volatile.Write(ref sink, arg);
	}

	/// <summary>
	/// 用 0 覆盖变量
	/// </summary>
	/// <param name="arg"></param>
	public static void Wipe(ref int arg)
	{
		arg = System.Threading.Volatile.Read(ref zero);
		System.Threading.Volatile.Write(ref sink, arg);
	}

	/// <summary>
	/// 用 0 覆盖变量
	/// </summary>
	/// <param name="arg"></param>
	public static void Wipe(ref long arg)
	{
		arg = System.Threading.Volatile.Read(ref zero);
		// Only the low 32 bits go to sink, which is enough to keep the store observable.
		System.Threading.Volatile.Write(ref sink, (int)arg);
	}

	/// <summary>
	/// 用 0 覆盖变量
	/// </summary>
	/// <param name="arg"></param>
	public static void Wipe(ref char arg)
	{
		arg = (char)System.Threading.Volatile.Read(ref zero);
		System.Threading.Volatile.Write(ref sink, arg);
	}

	/// <summary>
	/// 清空
	/// </summary>
	/// <param name="value"></param>
	/// <param name="startIndex"></param>
	/// <param name="length"></param>
	public static void ClearArray(System.Array value, int startIndex, int length)
	{
		System.Array.Clear(value, startIndex, length);
	}

	/// <summary>
	/// 清空
	/// </summary>
	/// <param name="value"></param>
	public static void ClearArray(System.Array value)
	{
		// Clears only the first dimension's length, so a multidimensional array is cleared only in
		// part.
		ClearArray(value, 0, value.GetLength(0));
	}
}
