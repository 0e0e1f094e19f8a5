using System;

/// <summary>
/// Implementations must be disposed, since this interface extends IDisposable.
/// </summary>
internal interface IByteAccessor : IDisposable {
	void TryReadByte(int p0, out byte p1);

	void ExchangeByte(int p0, ref byte p1);

	void WriteByte(int p0, ref byte p1);

	int GetLength();

	void Clear();
}
