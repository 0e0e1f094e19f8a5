/*
 * Finds prohibited characters in a list of paragraphs and reports, per character, the numbers of
 * the paragraphs that contain it. Search joins all paragraph texts and splits the result into
 * distinct non-whitespace text elements. It keeps the elements found in the prohibited set, then
 * rescans every paragraph character by character for each kept element to gather paragraph
 * numbers.
 */
using EVNELOR;
using EVNELOR.Data.Descriptions;
using GALNOTO.Config;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GALNOTO.EVNELOR.Model.Action.Typo {
    /// <summary>
    /// Reports each distinct prohibited character found in the paragraphs, listing each paragraph
    /// where it occurs, once.
    /// </summary>
    public class TypoProhibitedCharsByJPO : SearchBase {
        private List<Paragraph> paragraphs;

        public TypoProhibitedCharsByJPO(List<Paragraph> paragraphs) {
            SetParagraphs(paragraphs);
        }

        /// <summary>
        /// Both sets are decoded once, when the type is first used, and are shared by every
        /// instance.
        /// </summary>
        static string additionalChars = StringDecoder.my(-101006193);
        static string prohibitedChars = StringDecoder.my(-101006372);

        private List<Paragraph> GetParagraphs() {
            return paragraphs;
        }

        private void SetParagraphs(List<Paragraph> value) {
            paragraphs = value;
        }

        public List<VariousItem> Search(EvnelorConfig config = null) {

            List<VariousItem> result = new List<VariousItem>();

            string noUsedChars = GetProhibitedChars();

            var target = from n in GetParagraphs() select n.Text;
            string text = string.Join(string.Empty, target);
            // string.Contains tests for a substring, so an element is kept when it appears
            // anywhere in the prohibited set.
            var ngWords = GetTextElements(text).Where(c => noUsedChars.Contains(c));
            var existsNoUseChars = ngWords.ToList();
            existsNoUseChars.ForEach((value) => {
                List<int> positions = new List<int>();
                foreach (var paragraph in GetParagraphs()) {

                    for (int i = 0; i < paragraph.Text.Length; i++) {
                        string character = paragraph.Text[i].ToString();
                        if (character == value) {
                            // Findings are listed by paragraph, so the paragraph number is kept.
                            int position = paragraph.Number;
                            positions.Add(position);
                        }
                    }
                }
                var text = string.Format(StringDecoder.my(-101006281), value);
                // Distinct lists a paragraph once even when the character occurs in it several
                // times; the numbers follow paragraph order.
                result.Add(new VariousItem(positions.Distinct().ToList(), value, text, VariousItem.Possibility.High));
            });

            return result;
        }

        /// <summary>
        /// Walks the string by text elements, so a surrogate pair or a combining sequence counts as
        /// one element, and skips whitespace-only elements. Example: "a b a" gives a and b, once
        /// each.
        /// </summary>
        private IEnumerable<string> GetTextElements(string s) {
            var it = StringInfo.GetTextElementEnumerator(s);
            it.Reset();
            List<string> result = new List<string>();
            while (it.MoveNext()) {
                string character = it.GetTextElement();
                if (character.Trim().Length == 0) {
                    continue;//空白文字のときは無視する.
                }
                result.Add(character);
            }
            return result.Distinct().ToArray();
        }

        private string GetProhibitedChars() {

            // Joins the two sets, strips four decoded substrings from the joined text, then
            // appends one more decoded string.
            return (prohibitedChars + additionalChars).Replace(StringDecoder.my(-101039913), string.Empty).Replace(StringDecoder.my(-101046804), string.Empty).
               Replace(StringDecoder.my(-101039908), string.Empty).Replace(StringDecoder.my(-101036224), string.Empty) + StringDecoder.my(-100987652);
        }
    }
}
