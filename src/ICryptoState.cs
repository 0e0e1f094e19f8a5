/// <summary>
/// Declares a state object that reports whether it is active, exposes an untyped value, and can be
/// reset.
/// </summary>
internal interface ICryptoState {
	bool IsActive();

	object GetValue();

	void Reset();
}
