internal static class ByteXorHelper
{
	/// <summary>
	/// 对字节流指定开始 按照<see cref="int"/>依次异或
	/// </summary>
	/// <param name="buffer"></param>
	/// <param name="startIndex"></param>
	/// <param name="value"></param>
	public static void XorIntoWord(byte[] buffer, int startIndex, int value)
	{
		for (int i = 0; i < 4; i++) {
			// Mixes value in little-endian order: value 0x01020304 XORs 04, 03, 02, 01 into four
			// bytes; startIndex+3 must be in range.
			buffer[startIndex++] ^= (byte)(value >> i * 8);
		}
	}

	/// <summary>
	/// 对字节流指定开始 按照<see cref="int"/>依次在限制的长度内异或
	/// </summary>
	/// <param name="buffer"></param>
	/// <param name="startIndex"></param>
	/// <param name="value"></param>
	public static void XorIntoWordBounded(byte[] buffer, int startIndex, int value)
	{
		for (int i = 0; i < 4; i++) {
			// Stops at the array end, so a word near the tail is only partly mixed.
			if (startIndex >= buffer.Length) {
				break;
			}

			buffer[startIndex++] ^= (byte)(value >> i * 8);
		}
	}

	/// <summary>
	/// 对字节流指定开始 按照<see cref="long"/>依次异或
	/// </summary>
	/// <param name="buffer"></param>
	/// <param name="startIndex"></param>
	/// <param name="value"></param>
	public static void XorIntoLong(byte[] buffer, int startIndex, long value)
	{
		for (int i = 0; i < 8; i++) {
			// Same little-endian mixing across eight bytes.
			buffer[startIndex++] ^= (byte)(value >> i * 8);
		}
	}
}
