/*
 * Declares a disposable contract for reading, exchanging and writing single bytes by index.
 */
using System;

internal interface IByteAccessor : IDisposable {
	void TryReadByte(int index, out byte value);

	void ExchangeByte(int index, ref byte value);

	void WriteByte(int index, ref byte value);

	int GetLength();

	void Clear();
}
