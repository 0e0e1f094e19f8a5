/*
 * Reports whether a file name contains a figure number, ignoring case. It tries the half-width
 * conversion of the number first and then the number exactly as passed.
 */
using System.Text.RegularExpressions;

namespace GALNOTO.EVNELOR.Models
{
    public static class FigureFileNameChecker
    {
        public static bool Validate(string fileName, string figureNumber)
        {
            // 全角文字列を半角にするなどの方法で用いられるRegexクラスでマッチング判定する。
            var toHankaku = new Regex(Regex.Escape(CSharp.Japanese.Kanaxs.Kana.ToHankaku(figureNumber)), RegexOptions.IgnoreCase);
            // Regex.Escape turns both patterns into literal substring searches, so characters such
            // as "." or "(" in the figure number match only themselves.
            var notHankaku = new Regex(Regex.Escape(figureNumber), RegexOptions.IgnoreCase);
            return
                toHankaku.IsMatch(fileName) ||
                notHankaku.IsMatch(fileName);
        }
    }
}
