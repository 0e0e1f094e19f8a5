/*
 * Scores how closely a Japanese sentence matches a claim by comparing the root forms of their
 * words, as produced by NMeCab and Predicates. It returns the share of claim words found in the
 * sentence and the share of sentence words found in the claim.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System;

namespace EVNELOR.Action.CompareSentences
{
    public class CompareToClaim
    {
        #region --- Methods ---
        /// <summary>
        /// One tagger per instance, used again by every Execute call.
        /// </summary>
        readonly NMeCab.MeCabTagger Tagger = NMeCab.MeCabTagger.Create();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompareToClaim() { }

        public Tuple<double, double> Execute(string claim, string sentence)
        {
            // Removes references such as "請求項1の" or "請求項1に", but keeps "請求項1において" because of the
            // negative lookahead.
            var regexInvokeOwn = new Regex(@"請求項[0-9]+[のに](?!おいて)");
            // Removes a 。 together with the 記憶, (, ページ or 不揮発 that follows it.
            var regexInControl = new Regex(@"。(記憶|\(|ページ|不揮発)");
            var claimStr = regexInvokeOwn.Replace(claim, string.Empty);
            claimStr = regexInControl.Replace(claimStr, string.Empty);
            claimStr = claimStr.Replace("。", string.Empty).Replace(",", string.Empty);

            var rootForms請求項 = Predicates.RootForm(Predicates.CreateWord(Tagger, claimStr));
            double token請求項Count = rootForms請求項.Count;

            var rootForms文 = Predicates.RootForm(Predicates.CreateWord(Tagger, sentence));
            double token文Count = rootForms文.Count();
            double count = 0;

            rootForms請求項.ForEach(e =>
            {
                // A word is counted each time it appears in the claim; the sentence side counts its
                // own words, so neither ratio goes above 1.
                if (rootForms文.Contains(e)) count++;
            });

            // Example: claim words [A, B, B, C] and sentence words [B, D] give 2/4 = 0.5 and 1/2 =
            // 0.5. If one side yields no words, its ratio is 0/0, which is NaN for double.
            var ratioCToX = count / token請求項Count;
            var ratioXToC = rootForms文.Count(e => rootForms請求項.Contains(e)) / token文Count;
            return new Tuple<double, double>(ratioCToX, ratioXToC);
        }
        #endregion

    }

}
