/*
 * Extracts modifier phrases from a claim. The elements found by EVNELOR.Action.PickupElements are
 * kept in a shared static list. The text in front of each element's first occurrence in the input
 * is cut out as a prefix, and those prefixes are replaced by textEX関 inside each element. Execute
 * must run first, because the one-argument Pickup修飾Text reads the static list that Execute sets.
 * Only rewritten elements that differ from their original, still occur verbatim in the input and
 * are not empty are returned.
 */
using GALNOTO.EVNELOR.Model.Action.Claim;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Action.Claim
{
    public static class PickupClaimElementsClassic
    {
        private static readonly string regex前記 = GALNOTO.EVNELOR.Model.Action.Claim.
            PickupClaimElementsCommon.regex前記;

        /// <summary>
        /// Execute sets this list and the one-argument Pickup修飾Text reads it; because it is static,
        /// every call shares and overwrites the same list.
        /// </summary>
        private static List<string> PickupElements { get; set; }

        public static List<string> Execute(string input)
        {
            PickupElements = EVNELOR.Action.PickupElements.Execute(input);

            // Each element is rewritten by ModifyText against the whole input, and elements left
            // unchanged are dropped, so only elements that contained one of the extracted prefixes
            // reach the final filter.
            return Pickup修飾Text(PickupElements
                .Select(p => new { Element = p, ModifyText = ModifyText(input, p) })
                .Where(p => p.Element != p.ModifyText)
                .Select(p => p.ModifyText), input)
                .ToList();
        }

        /// <summary>
        /// Execute用のメソッド
        /// </summary>
        /// <param name="eles"></param>
        /// <param name="claim"></param>
        /// <returns></returns>
        private static IEnumerable<string> Pickup修飾Text(
            IEnumerable<string> eles, string claim)
        {
            // Keeps only rewritten texts that still occur verbatim in the claim and have at least
            // one character.
            return eles.Where(p1 => claim.Contains(p1))
                .Where(p1 => p1.EndsWith(p1))
                .Where(p1 => p1.Length > 0);
        }

        /// <summary>
        /// Execute用のメソッド
        /// </summary>
        /// <param name="claim"></param>
        /// <param name="modText"></param>
        /// <returns></returns>
        private static string ModifyText(
            string claim, string modText)
        {
            // The longest prefixes are replaced first, so a shorter prefix contained in a longer
            // one cannot break it before the longer one is matched. The prefix list depends only
            // on the claim, so it is built the same way again for each element.
            Pickup修飾Text(claim)
                .OrderByDescending(p1 => p1.Length).ToList()
                .ForEach(p1 =>
            modText = modText.Replace(p1, GALNOTO.EVNELOR.Model.Action.Claim.
                PickupClaimElementsCommon.textEX関));

            return modText;
        }

        /// <summary>
        /// Execute用のメソッド
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static List<string> Pickup修飾Text(string text)
        {
            List<string> Elements = new List<string>();

            PickupElements.ForEach(p =>
            {
                var index = text.IndexOf(p);
                // An index of -1 (element absent) or 0 (element at the very start) gives no
                // prefix, so only elements with text before their first occurrence add one.
                if (index > 0)
                {
                    // The prefix runs from the start of the text up to the element's first
                    // occurrence, and string.Replace removes every literal occurrence of the
                    // regex前記 value from it.
                    var result = text.Substring(0, index)
                    .Replace(GALNOTO.EVNELOR.Model.Action.Claim.
                    PickupClaimElementsCommon.regex前記, string.Empty);
                    // When the text ends with the marker, the span from the first match of regex記
                    // through to that marker is removed.
                    if (result.EndsWith(GALNOTO.EVNELOR.Model.Action.Claim.
                        PickupClaimElementsCommon.text記))
                    {
                        var regex = new Regex(GALNOTO.EVNELOR.Model.Action.Claim.
                        PickupClaimElementsCommon.regex記);
                        var match = regex.Match(result);
                        // Worked numbers: if regex記 first matches at 2 with length 3 and the
                        // trailing text記 starts at 10, span is 8 and length 11, so Remove deletes
                        // indices 2 through 12. When regex記 has no match, Index and Length are 0,
                        // so everything before the trailing marker is removed.
                        var startIndex = match.Index;
                        // text記 is joined into the pattern unescaped and anchored with $, so only
                        // its occurrence at the very end of the prefix is found.
                        var regexstr = GALNOTO.EVNELOR.Model.Action.Claim.
                        PickupClaimElementsCommon.text記 + "$";
                        var regex2 = new Regex(regexstr);
                        var match2 = regex2.Match(result);
                        var span = match2.Index - startIndex;
                        var length = match.Length + span;
                        result = result.Remove(startIndex, length);
                    }

                    result = result.Replace(GALNOTO.EVNELOR.Model.Action.Claim.
                    PickupClaimElementsCommon.text前, string.Empty);
                    Elements.Add(result);
                }
            });

            // Distinct drops identical prefixes produced by different elements that share the same
            // preceding text.
            return Elements.Distinct().ToList();
        }

    }
}
