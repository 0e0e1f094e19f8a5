/// <summary>
/// Each array-returning method has a matching overload that writes into a caller-supplied output
/// buffer and returns an int instead.
/// </summary>
internal interface ICryptoEngine {
	void SetMode(bool p0, IDataSource p1);

	int EncryptLength(int c);

	int DecryptLength(int i);

	byte[] Encrypt(byte[] src);

	byte[] EncryptRange(byte[] ib, int inputOffset, int inputCount);

	int EncryptInto(byte[] inputBuffer, byte[] outputBuffer, int inputCount);

	int EncryptBlock(byte[] ib, int iOffset, int iLength, byte[] ob, int oOffset);

	byte[] Decrypt(byte[] input);

	byte[] DecryptRange(byte[] inputBuffer, int inputOffset, int inputLength);

	int EncryptCount(byte[] inputBuffer, int inputOffset);

	int DecryptInto(byte[] buff1, byte[] buff2, int offset);

	int DecryptBlock(byte[] buff1, int bufferOffset, int bufferLength, byte[] buff2, int buffer2Offset);
}
