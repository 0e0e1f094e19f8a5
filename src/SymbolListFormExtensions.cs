/// <summary>
/// Only a half-width space, U+3000 and tab count; line breaks do not.
/// </summary>
internal static class SymbolListFormExtensions
{
	/// <summary>
	/// 空白（半角・全角）またはTabを含むか
	/// </summary>
	public static bool ContainsBlankOrTab(this string text)
	{
		return text.IndexOfAny(new[] { ' ', '\u3000', '\t' }) >= 0;
	}
}
