/// <summary>
/// Holds four integer coordinates named Left, Top, Right and Bottom as public mutable fields.
/// </summary>
internal struct BoundsRect {
	public int Left;

	public int Top;

	public int Right;

	public int Bottom;
}
