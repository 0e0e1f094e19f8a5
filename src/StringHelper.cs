/// <summary>
/// Adds the quotes without escaping any inner ones; null gives an empty pair.
/// </summary>
public static class StringHelper
{
    /// <summary>二重引用符で囲む</summary>
    public static string Quotation(string text)
    {
        return "\"" + text + "\"";
    }
}
