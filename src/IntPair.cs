/// <summary>
/// Holds two public mutable int fields, First and Second, as one value.
/// </summary>
internal struct IntPair {
	public int First;

	public int Second;
}
