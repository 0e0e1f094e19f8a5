// Stand-in for CSharp.Japanese.Kanaxs (not served): only Kana.ToHankaku, which turns full-width
// letters, digits, symbols (U+FF01-U+FF5E) and the ideographic space into their half-width forms.
using System.Text;

namespace CSharp.Japanese.Kanaxs
{
    public static class Kana
    {
        public static string ToHankaku(string src)
        {
            if (string.IsNullOrEmpty(src)) return src;
            var sb = new StringBuilder(src.Length);
            foreach (char c in src)
            {
                if (c >= '\uFF01' && c <= '\uFF5E') sb.Append((char)(c - 0xFEE0));
                else if (c == '\u3000') sb.Append(' ');
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
