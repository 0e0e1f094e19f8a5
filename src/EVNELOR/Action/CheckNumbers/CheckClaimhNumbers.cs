/*
 * Collects claim headings from the full text of a Japanese description and returns their numbers
 * with text positions. English input, or text where the claim pattern finds nothing, gives an
 * empty list. Each match is kept only if its number is greater than the number of the match just
 * before it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Extensions;
using EVNELOR.Data.Descriptions;

namespace EVNELOR.Action.CheckNumbers
{
    public static class CheckClaimhNumbers
    {
        public static List<CheckNumberResult> Execute(string descriptionFullText,Language lang)
        {
            var ret = new List<CheckNumberResult>();
            if (lang == Language.English) return ret;

            var claimRegex = new Regex(ErrorMessages.regex_claim);

            if (!claimRegex.IsMatch(descriptionFullText))
            {
                return ret;
            }
            int prev = -1;
            // The Where lambda updates the captured prev, so it depends on a single in-order pass,
            // which ToList provides. Comparison is with the previous match only, not the largest
            // so far: numbers 3,1,2 keep 3 and 2 and drop 1.
            ret = claimRegex.Matches(descriptionFullText).Cast<Match>()
                    .Select(m => new CheckNumberResult(Paragraph.ParagraphType.CLAIM, m.Value.Replace(ErrorMessages.TypeString_CheckNumber_ClaimHeader, string.Empty).ToInt(), m.Index))
                    .Where(m =>
                    {
                        var ret_flag = prev < m.Number;
                        prev = m.Number;
                        return ret_flag;
                    }).ToList();
            return ret;

        }


    }
}
