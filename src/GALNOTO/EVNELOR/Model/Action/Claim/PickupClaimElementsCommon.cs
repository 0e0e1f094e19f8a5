/*
 * Shared pattern strings and literals for picking claim elements. These include a regex
 * alternation of 前記-style markers, the phrase used to locate and remove a cited-claim clause, and
 * a list of special modifiers. The list is a mutable public field.
 */
namespace GALNOTO.EVNELOR.Model.Action.Claim
{
    using System.Collections.Generic;
    using System.Linq;

    public static class PickupClaimElementsCommon
    {
        public static readonly string regex前記 = @"(前記|この|当該|その|上″記)";
        /// <summary>
        /// 要素から取り除いた修飾部分の置き換え文字列（取り除くだけ）
        /// </summary>
        public static readonly string textEX関 = string.Empty;

        /// <summary>
        /// 引用句（請求項ｎに記載の）の終わりの文言
        /// </summary>
        public static readonly string text記 = "記載の";

        /// <summary>
        /// 引用句の始まり。text記 と同じ長さの一致で、引用句全体を取り除く範囲を決める
        /// </summary>
        public static readonly string regex記 = "請求項";

        /// <summary>
        /// 修飾部分から取り除く文字
        /// </summary>
        public static readonly string text前 = "前";

        public static readonly List<string> SpecialModifiers = new List<string> { "すべて", "いずれか", "3Dの", "第1", "第2", "最小の", "複数の" };

        /// <summary>
        /// 複数の
        /// </summary>
        public static string regex複数の
        {
            // Rebuilt on every read by joining SpecialModifiers with "|" inside one group, so
            // entries added to the list later are included; entries are not escaped.
            get { return @"(" + string.Join("|", SpecialModifiers) + @")"; }
        }
    }
}
