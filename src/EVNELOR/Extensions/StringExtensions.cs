/*
 * Converts strings between full-width and half-width forms and tidies strings used by the checks.
 * It parses full-width claim or paragraph numbers back to int, detects full-width digits, adjusts
 * the case of an English word's first letter, and strips spaces or a prefix. Width conversion of
 * ASCII letters and digits goes through the Zipangu library, with kana left unchanged. Pad ignores
 * the string it is called on and only builds a run of one character.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Zipangu;
using static Zipangu.CharConversion;

namespace EVNELOR.Extensions
{
    /// <summary>
    /// string型の拡張メソッド群です。
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// 全角数字を整数に変形するメソッドです。
        /// </summary>
        /// <param name="zenkaku">全角数字</param>
        /// <returns>整数</returns>
        public static int ToInt(this string zenkaku)
            => int.Parse(
                zenkaku.Replace("請求項",string.Empty).Replace("「￡", string.Empty)
                .Replace('０', '0').Replace('１', '1').Replace('２', '2').Replace('３', '3').Replace('４', '4').Replace('５', '5').Replace('６', '6').Replace('７', '7').Replace('８', '8').Replace('９', '9'));

        /// <summary>
        /// 引用文字列を請求項番号整数に変形するメソッドです。
        /// </summary>
        /// <param name="claimText">引用文字列</param>
        /// <returns>整数</returns>
        public static int ClaimToInt(this string claimText)
            => int.Parse(
                claimText.Replace("請求項", string.Empty).Replace("「￡", string.Empty).Replace("第",string.Empty)
                .Replace('０', '0').Replace('１', '1').Replace('２', '2').Replace('３', '3').Replace('４', '4').Replace('５', '5').Replace('６', '6').Replace('７', '7').Replace('８', '8').Replace('９', '9'));

        /// <summary>
        /// 全角数字を含むかを判定するメソッドです。
        /// </summary>
        /// <param name="moji"></param>
        /// <returns>可否</returns>
        public static bool ContainsZenkakuNumber(this string moji)
        {
            // Returns true at the first full-width digit found. Half-width digits never make this
            // true.
            if (moji.Contains('０')) return true;
            if (moji.Contains('１')) return true;
            if (moji.Contains('２')) return true;
            if (moji.Contains('３')) return true;
            if (moji.Contains('４')) return true;
            if (moji.Contains('５')) return true;
            if (moji.Contains('６')) return true;
            if (moji.Contains('７')) return true;
            if (moji.Contains('８')) return true;
            if (moji.Contains('９')) return true;
            return false;
        }

        /// <summary>
        /// センテンスケースに変換するメソッドです。
        /// </summary>
        /// <param name="word">英字</param>
        /// <returns>センテンスケース</returns>
        public static string ToSentenceCase(this string word)
        {
            // A one-character word is returned unchanged, which also keeps word[1] below within
            // bounds.
            if (word.Length == 1) return word;

            Regex rgx = new Regex(@"[A-Z]");

            // Two leading capitals, as in "CPU", are treated as an acronym and the word is kept.
            // Otherwise only the first letter is lowered, so "Sensor" becomes "sensor".
            if (rgx.IsMatch(word[0].ToString()))
            {
                if (rgx.IsMatch(word[1].ToString()))
                {
                    return word;
                }
            }
            return word[0].ToString().ToLower() + word.Substring(1);
        }

        /// <summary>
        /// 文字列の半角及び全角スペースを削除するメソッドです。
        /// </summary>
        /// <param name="word">削除元の文字列</param>
        /// <returns>加工後の文字列</returns>
        public static string DeleteHalfAndFullWidthSpaces(this string word)
            => word.Replace(" ", string.Empty).Replace("　", string.Empty);

        /// <summary>
        /// 文字列の全角英数字を半角に変換して返すメソッドです。
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>半角にした文字列</returns>
        public static string ToHankaku(this string str)
        {
            // Only the ASCII range is narrowed and kana stay as they are, so "Ａ１" becomes "A1".
            return Zipangu.CharConversion.Convert(str, KanaConv.None, AsciiConv.ToNarrow);
        }

        /// <summary>
        /// 先頭の prefix を取り除いた文字列を返すメソッドです（先頭になければそのまま）。
        /// </summary>
        public static string RemoveStart(this string str, string prefix)
            => !string.IsNullOrEmpty(prefix) && str.StartsWith(prefix) ? str.Substring(prefix.Length) : str;

        /// <summary>
        /// 文字 c を count 個並べた文字列を返すメソッドです（元の文字列は使いません。count が負なら空）。
        /// </summary>
        public static string Pad(this string str, int count, char c)
            => count > 0 ? new string(c, count) : string.Empty;

        /// <summary>
        /// 語のリストの見出し語を整えるメソッドです（前後の空白を除き、英数字を明細書と同じ全角にします）。
        /// </summary>
        public static string NormalizeForLuceneTxtFile(string word)
            => Zipangu.CharConversion.Convert(word.Trim(), KanaConv.None, AsciiConv.ToWide);
    }
}
