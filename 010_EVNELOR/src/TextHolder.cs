/// <summary>
/// Holds two strings; the shown code never reads or writes either field.
/// </summary>
internal sealed class TextHolder
{
	private string firstText;

	private string secondText;
}
