/*
 * Scans one text, given at construction, with two regex patterns and turns each match into a
 * high-possibility item at position 0. The item's message names the match and a suggested form.
 * The first scan's items come before the second's, and the overload taking a config ignores it.
 */
using EVNELOR;
using EVNELOR.Action.SpellCheck;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GALNOTO.EVNELOR.Model.Data;
using GALNOTO.Config;
using System;

namespace GALNOTO.EVNELOR.Model.Action.Typo {
    public partial class TypoMissing第 : SearchBase {

        private readonly string sourceText;

        public TypoMissing第(string text) {
            sourceText = text;
        }

        public List<VariousItem> Search() {
            var result = new List<VariousItem>();
            result.AddRange(SearchSegments(StringDecoder.my(-101005941), match => match + StringDecoder.my(-101005995), StringDecoder.my(-101005892), string.Empty));
            // The second pattern embeds ConstRegex.searchException, and its suggestion swaps every
            // の in the match for 第.
            result.AddRange(SearchSegments(StringDecoder.my(-101005993) + ConstRegex.searchException + StringDecoder.my(-101033362), match => match.Replace("の", "第"), StringDecoder.my(-101005964), StringDecoder.my(-101005932)));
            return result;
        }

        /// <summary>
        /// Lazily yields one item per regex match in sourceText, at the claim-text paragraph 0 like
        /// the other claim checks; no matches yields nothing.
        /// </summary>
        private IEnumerable<VariousItem> SearchSegments(string startReg, Func<string, string> replace, string msg, string ruleid) {
            foreach (Match match in Regex.Matches(sourceText, startReg)) {
                string matchValue = match.Value;
                // msg gets the matched text as format argument 0 and the suggestion as argument 1.
                var text = string.Format(msg, matchValue, replace(matchValue));
                yield return new VariousItem(new List<int> { 0 }, matchValue, text, VariousItem.Possibility.High);
            }
        }

        public List<VariousItem> Search(EvnelorConfig config) {
            return Search();
        }
    }
}
