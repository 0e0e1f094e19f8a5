/// <summary>
/// Declares a factory that creates ICryptoState objects, and a writer interface with a setup method
/// and a final-block method.
/// </summary>
internal interface ICryptoStateFactory {
	ICryptoState CreateState();
}

internal interface ICryptoStreamWriter {
	void Complete(bool forEncryption, IDataSource parameters);

	int ProcessFinalBlock(byte[] inputBuffer, int inputOffset, byte[] outputBuffer, int outputOffset);
}
