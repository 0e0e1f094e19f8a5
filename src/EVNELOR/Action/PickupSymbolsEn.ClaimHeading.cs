/*
 * Adds the match evaluator that turns a claim heading into a paragraph mark.
 */
using EVNELOR.Extensions;

namespace EVNELOR.Action
{
    public partial class PickupSymbolsEn
    {
        /// <summary>
        /// 「【請求項Ｎ】」の行を、段落番号Ｎの段落記号にする
        /// </summary>
        /// <param name="match">請求項の見出し（グループ1）</param>
        /// <returns>段落記号</returns>
        private string ReplaceClaimHeading(System.Text.RegularExpressions.Match match)
        {
            // Removes 【 and 】 from group 1, converts the rest with ClaimToInt, and formats the
            // number with ToParagraphFormat.
            return match.Groups[1].Value.Replace("【", string.Empty).Replace("】", string.Empty).ClaimToInt().ToParagraphFormat();
        }
    }
}
