/// <summary>
/// Declares two Update overloads that take a byte buffer and return an int.
/// </summary>
internal interface IChecksumUpdater {
	int Update(byte[] inputBuffer, int inputOffset);

	int Update(byte[] outputBuffer);
}
