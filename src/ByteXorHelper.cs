internal static class ByteXorHelper
{
	/// <summary>
	/// 对字节流指定开始 按照<see cref="int"/>依次异或
	/// </summary>
	/// <param name="value"></param>
	/// <param name="startIndex"></param>
	/// <param name="length"></param>
	public static void XorIntoWord(byte[] value, int startIndex, int length)
	{
		for (int i = 0; i < 4; i++) {
			// Mixes length in little-endian order: length 0x01020304 XORs 04, 03, 02, 01 into four
			// bytes; startIndex+3 must be in range.
			value[startIndex++] ^= (byte)(length >> i * 8);
		}
	}

	/// <summary>
	/// 对字节流指定开始 按照<see cref="int"/>依次在限制的长度内异或
	/// </summary>
	/// <param name="value"></param>
	/// <param name="startIndex"></param>
	/// <param name="length"></param>
	public static void XorIntoWordBounded(byte[] value, int startIndex, int length)
	{
		for (int i = 0; i < 4; i++) {
			// Stops at the array end, so a word near the tail is only partly mixed.
			if (startIndex >= value.Length) {
				break;
			}

			value[startIndex++] ^= (byte)(length >> i * 8);
		}
	}

	/// <summary>
	/// 对字节流指定开始 按照<see cref="long"/>依次异或
	/// </summary>
	/// <param name="value"></param>
	/// <param name="startIndex"></param>
	/// <param name="length"></param>
	public static void XorIntoLong(byte[] value, int startIndex, long length)
	{
		for (int i = 0; i < 8; i++) {
			// Same little-endian mixing across eight bytes.
			value[startIndex++] ^= (byte)(length >> i * 8);
		}
	}
}
