internal interface ICryptoStateFactory {
	ICryptoState CreateState();
}

/// <summary>
/// Complete takes the same argument types as ICryptoEngine.SetMode.
/// </summary>
internal interface ICryptoStreamWriter {
	void Complete(bool p0, IDataSource p1);

	int ProcessFinalBlock(byte[] inputBuffer, int inputOffset, byte[] outputBuffer, int outputOffset);
}
