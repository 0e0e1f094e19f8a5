/*
 * Checks which claim elements are found in the means and embodiment paragraphs of a Japanese
 * description. Execute returns nothing when there are no claims, then SetParagrahs decides whether
 * the non-paragraph-number versions of those sections are used, and SerachInWhichParagraphes
 * builds one result per element. The fields written by SetParagrahs are read by
 * SerachInWhichParagraphes, so that call order must be kept.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;

namespace EVNELOR.Action
{
    public class CheckSupport
    {
        private bool nonParagraphMode_;
        private List<Paragraph> means_ ;
        private List<Paragraph> embodiment_ ;
        private readonly Description description_;
        public CheckSupport(Description descrip)
        {
            description_ = descrip;
        }

        public List<EVNELOR.Data.Result.SupportCheckElement> Execute(bool onlyClaim1)
        {
            if (!CanInspect())
            {
                return new List<EVNELOR.Data.Result.SupportCheckElement>();
            }

            this.SetParagrahs();

            // Array.Clone gives a shallow copy: the array is new but the ClaimItem objects are
            // shared.
            var claims = (ClaimItem[])description_.ClaimStruct.Claims.Clone();
            var claimElements = claims.SelectMany(i => i.ClaimElements).Distinct();
            // With onlyClaim1 only the first claim's distinct elements are checked, though claim
            // text filtering still looks at all claims.
            if (onlyClaim1)
            {
                claimElements = claims.First().ClaimElements.Distinct();
            }

            var means = description_.Means.ToList();
            var embodiment = description_.Embodiment.ToList();

            return SerachInWhichParagraphes(claimElements, claims, means, embodiment);
        }

        private List<EVNELOR.Data.Result.SupportCheckElement> SerachInWhichParagraphes(IEnumerable<string> claimElements,ClaimItem[] claims,List<Paragraph> means,List<Paragraph> embodiment)
        {
            // Only elements contained in a claim text are kept, then sorted by name, since
            // AsParallel does not keep order.
            return claimElements.AsParallel().Where(i => ContainKeyword(i, claims)).Select(i => new EVNELOR.Data.Result.SupportCheckElement().SetValue(i, nonParagraphMode_ ? means_ : means, nonParagraphMode_? embodiment_:embodiment)).OrderBy(result => result.Element).ToList(); 
        }

        private static bool ContainKeyword(string keyword, IEnumerable<Paragraph> paragraphs)
        {
            var escaped = Regex.Escape(keyword) + ConstRegex.Symbol + "(?!</span>)";
            return paragraphs.Any(par => Regex.IsMatch(par.Text, escaped));
        }

        /// <summary>
        /// Plain string.Contains, which is an ordinal, case-sensitive substring test.
        /// </summary>
        private static bool ContainKeyword(string keyword, IEnumerable<ClaimItem> claims)
        {
            return claims.Any(claim => claim.Text.Contains(keyword));
        }

        private void SetParagrahs()
        {
            // means_ and embodiment_ are only assigned in non-paragraph mode; otherwise they keep
            // whatever they held before and are not read.
            nonParagraphMode_ =  description_.IsNonParagraphNumber;
            if (nonParagraphMode_)
            {
                means_ = description_.DescriptionNonPara.Means.ToList();
                embodiment_ = description_.DescriptionNonPara.Embodiment.ToList();
            }
        }

        private bool CanInspect()
        {
            return description_.ContainsClaims;
        }

    }
}
