// Replacement for the Zipangu library (not served by NuGet): only the members EVNELOR calls.
// CharConversion.Convert does the real width conversion of ASCII characters
// (full-width U+FF01-U+FF5E and the ideographic space <-> half-width); kana are left as they are
// (KanaConv.None is the only kana mode the program uses).
namespace Zipangu
{
    public enum KanaConv
    {
        None,
    }

    public enum AsciiConv
    {
        None,
        ToNarrow,
        ToWide,
    }

    public static class CharConversion
    {
        public static string Convert(string value, KanaConv kanaConv, AsciiConv asciiConv)
        {
            if (string.IsNullOrEmpty(value) || asciiConv == AsciiConv.None)
                return value;

            var chars = value.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                if (asciiConv == AsciiConv.ToNarrow)
                {
                    if (c >= '\uFF01' && c <= '\uFF5E') chars[i] = (char)(c - 0xFEE0);
                    else if (c == '\u3000') chars[i] = ' ';
                }
                else
                {
                    if (c >= '\u0021' && c <= '\u007E') chars[i] = (char)(c + 0xFEE0);
                    else if (c == ' ') chars[i] = '\u3000';
                }
            }
            return new string(chars);
        }
    }
}
