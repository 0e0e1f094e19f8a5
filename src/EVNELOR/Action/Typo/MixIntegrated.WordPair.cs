/*
 * Holds the separator and message text used when listing candidate spelling variants, plus the
 * pair test that the Japanese and English variant checks share.
 */
namespace EVNELOR.Action.Typo
{
    public partial class MixIntegrated
    {
        /// <summary>
        /// 一覧の「主＝副」の区切り
        /// </summary>
        internal const string EQUAL_STRING = "＝";

        /// <summary>
        /// 一覧の説明に付ける文言
        /// </summary>
        internal const string MESSAGE2 = "は表記ゆれの可能性があります。";

        /// <summary>
        /// 二語が表記ゆれの候補かどうか。Mark と同じ基準（最初の一文字が同じ、文字数の差が２以下、
        /// main に sub が含まれない、類似度が threshold 以上）。総当たりで同じ組を二度数えないよう、
        /// main が長い方（同じ長さなら順序が後の方）のときだけ判定する。
        /// </summary>
        internal static bool CompareWordPair(ref string main, ref string sub, double threshold)
        {
            // Ordering guard so each unordered pair is judged only once. Example: for 'abcd' and
            // 'abce' (equal length), the call with main 'abcd' returns false because the ordinal
            // comparison is negative, while the call with main 'abce' goes on to the other tests.
            if (main.Length < sub.Length || (main.Length == sub.Length && string.CompareOrdinal(main, sub) <= 0))
            {
                return false;
            }
            // The conditions short-circuit from cheapest to costliest, so the similarity is
            // computed only for pairs that share a first character, differ in length by at most 2,
            // and where main does not contain sub.
            return sub[0].Equals(main[0])
                && (main.Length - sub.Length) <= 2
                && !main.Contains(sub)
                && new SpellCheck.JaroWinklerDistance().GetDistance(main, sub) >= threshold;
        }
    }
}
