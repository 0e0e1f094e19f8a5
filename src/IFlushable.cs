/// <summary>
/// Declares a single parameterless Flush method for implementers to provide.
/// </summary>
internal interface IFlushable {
	void Flush();
}
