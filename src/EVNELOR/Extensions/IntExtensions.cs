/*
 * Formats integers as full-width digit strings for Japanese patent text, in one of three forms:
 * bare, as a five-digit paragraph marker, or as a claim reference.
 */
namespace EVNELOR.Extensions
{
    /// <summary>
    /// int型の拡張メソッド群です。
    /// </summary>
    public static class IntExtensions
    {
        /// <summary>
        /// int型全角の数字に変換するメソッドです。
        /// </summary>
        /// <param name="i">整数</param>
        /// <returns>全角数字</returns>
        public static string ToZenkaku(this int i)
            => i.ToString().Replace('0', '０').Replace('1', '１').Replace('2', '２').Replace('3', '３').Replace('4', '４').Replace('5', '５').Replace('6', '６').Replace('7', '７').Replace('8', '８').Replace('9', '９');

        /// <summary>
        /// 数字から段落表示に変形するメソッドです。
        /// </summary>
        /// <param name="i">数字</param>
        /// <returns>段落</returns>
        public static string ToParagraphFormat(this int i)
        {
            // Pads to five digits before widening: 51 becomes "00051" and then 「￡０００５１」. Values
            // above 99999 keep all their digits.
            var str = i.ToString("00000");
            str = str.Replace('0', '０').Replace('1', '１').Replace('2', '２').Replace('3', '３').Replace('4', '４').Replace('5', '５').Replace('6', '６').Replace('7', '７').Replace('8', '８').Replace('9', '９');
            return $@"「￡{str}」";
        }

        /// <summary>
        /// 数字を請求項形式に変形するメソッドです。
        /// </summary>
        /// <param name="i">数字</param>
        /// <returns>請求項形式</returns>
        public static string ToClaimFormat(this int i)
        {
            // There is no padding here, so claim 3 becomes 請求項「￡３」.
            var str = i.ToString();
            str = str.Replace('0', '０').Replace('1', '１').Replace('2', '２').Replace('3', '３').Replace('4', '４').Replace('5', '５').Replace('6', '６').Replace('7', '７').Replace('8', '８').Replace('9', '９');
            return $@"請求項「￡{str}」";
        }

    }
}
