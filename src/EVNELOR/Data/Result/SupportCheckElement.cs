/*
 * Records, for one claim element, whether its text occurs in the means and embodiment paragraphs
 * (Japanese) or in the description (English), and derives a CheckResult from that. Both SetValue
 * overloads return the same instance, so calls can be chained.
 */
using System.Collections.Generic;
using System.Linq;
using EVNELOR.Data.Descriptions;

namespace EVNELOR.Data.Result
{
    /// <summary>
    /// Records where a claim element appears in claims, means and embodiments, and the resulting
    /// check level.
    /// </summary>
    public class SupportCheckElement
    {
        public enum CheckResult
        {
            None,
            MaybeWarning,
            Warning,
            Error,
        }
        public bool ContainsInClaims;
        public bool ContainsInMeans;
        public bool ContainsInEmbodiments;
        public CheckResult Result;
        public string Element = string.Empty;

        /// <summary>
        /// 請求項の構成要素が、解決手段・実施形態の段落に含まれるかを設定します。
        /// </summary>
        public SupportCheckElement SetValue(string element, List<Paragraph> means, List<Paragraph> embodiment)
        {
            Element = element;
            ContainsInClaims = true;
            // Containment is an ordinal, case-sensitive substring test on each paragraph's Text;
            // an empty list gives false.
            ContainsInMeans = means.Any(p => p.Text.Contains(element));
            ContainsInEmbodiments = embodiment.Any(p => p.Text.Contains(element));
            // Embodiments decide first: a match there gives None whatever the means say. Otherwise
            // a match only in the means gives MaybeWarning, and no match at all gives Warning.
            // Neither overload produces Error.
            Result = ContainsInEmbodiments ? CheckResult.None : (ContainsInMeans ? CheckResult.MaybeWarning : CheckResult.Warning);
            return this;
        }

        /// <summary>
        /// 英語の明細書で、請求項の構成要素が詳細な説明に含まれるかを設定します。
        /// </summary>
        public SupportCheckElement SetValue(string element, bool containsInDescription)
        {
            Element = element;
            ContainsInClaims = true;
            // ContainsInMeans is not set here, so it keeps whatever value the object already had.
            ContainsInEmbodiments = containsInDescription;
            Result = containsInDescription ? CheckResult.None : CheckResult.Warning;
            return this;
        }
    }   
}
