/// <summary>
/// Declares a byte transform that SetMode configures with a direction flag and an IDataSource.
/// EncryptLength and DecryptLength map sizes for each direction. Encryption and decryption each
/// come in whole-array, range and caller-buffer forms, and the buffer forms return an int.
/// </summary>
internal interface ICryptoEngine {
	void SetMode(bool forEncryption, IDataSource parameters);

	int EncryptLength(int length);

	int DecryptLength(int length);

	byte[] Encrypt(byte[] src);

	byte[] EncryptRange(byte[] inputBuffer, int inputOffset, int inputCount);

	int EncryptInto(byte[] inputBuffer, byte[] outputBuffer, int outputOffset);

	int EncryptBlock(byte[] inputBuffer, int inputOffset, int inputLength, byte[] outputBuffer, int outputOffset);

	byte[] Decrypt(byte[] input);

	byte[] DecryptRange(byte[] inputBuffer, int inputOffset, int inputLength);

	int EncryptCount(byte[] outputBuffer, int outputOffset);

	int DecryptInto(byte[] inputBuffer, byte[] outputBuffer, int outputOffset);

	int DecryptBlock(byte[] inputBuffer, int inputOffset, int inputLength, byte[] outputBuffer, int outputOffset);
}
