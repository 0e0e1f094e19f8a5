/*
 * Checks the paragraph numbering of a Japanese description and reports positions where numbering
 * breaks. Execute first confirms the text holds at least one paragraph number, then gathers two
 * result sets: GetIllegalParagraph walks all paragraph numbers in the full text and reports each
 * one that does not follow its predecessor, and GetMissingNumbers walks the paragraphs returned by
 * GetMeansEmbodimentWithoutClaimNumber and compares each found number with a running expected
 * count. The static regexes are shared by all instances.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Extensions;
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using EVNELOR.Data.Result;

namespace EVNELOR.Action.CheckNumbers
{
    public partial class CheckParagraphNumbers
    {
        private readonly Description description_;

        public CheckParagraphNumbers(Description descrip)
        {
            description_ = descrip;
        }

        private static readonly Regex regNumber_ = new Regex(ErrorMessages.regex_paranumber + ConstRegex.OpenandClose);
        private static readonly Regex regNumberReferece_ = new Regex(ErrorMessages.regex_CloseParenthesisNumber);
        private static readonly Regex regClaimReference_ = new Regex(ErrorMessages.regex_claimHeader);

        public List<CheckNumberResult> Execute()
        {
            var text = description_.Text;
            var ret = new List<CheckNumberResult>();
            // Without any paragraph number neither check has anything to compare, so an empty list
            // is returned.
            if (!CanCheckParagraphNumbers(text))
            {
                return ret;
            }

            ret.AddRange(GetIllegalParagraph(text));
            ret.AddRange(GetMissingNumbers());
            return ret;
        }

        public IEnumerable<CheckNumberResult> GetIllegalParagraph(string text)
        {
            // Paragraph numbers start at 1, so the number before the first is 0.
            int prev = 0;
            // The result is lazy and prev lives in the closure, so the sequence is meant to be
            // enumerated once, as AddRange does. Bracket characters and the paragraph word are
            // removed before ToInt. Numbers 1,2,4,5 report only 4, since 2+1 differs from 4 and
            // 4+1 equals 5.
            return regNumber_.Matches(text).Cast<Match>()
                            .Select(m => new
                            {
                                Value = regNumberReferece_.Replace(m.Value, string.Empty)
                                        .Replace(ErrorMessages.TypeString_CheckNumber_ParagraphNumber, string.Empty),
                                Index = m.Index
                            })
                            .Select(m => new CheckNumberResult(m.Value.ToInt(), m.Index))
                            .Where(m =>
                                {
                                    var ret = prev + 1 != m.Number;
                                    prev = m.Number;
                                    return ret;
                                });
        }


        private static bool CanCheckParagraphNumbers(string text)
        {
            return regNumber_.IsMatch(text);
        }

        /// <summary>
        /// An iterator: nothing runs until Execute enumerates it. Indexes it reports are positions
        /// in the converted paragraph text, not in the full description.
        /// </summary>
        private IEnumerable<CheckNumberResult> GetMissingNumbers()
        {
            // Starts at -1 and is incremented before each paragraph, so the first paragraph is
            // expected to carry 0.
            var curParNumber = -1;
            foreach (var paragraph in description_.GetMeansEmbodimentWithoutClaimNumber())
            {

                curParNumber++;
                var text = paragraph.Text;
                // Bracket characters and claim headings are stripped before matching, in that
                // order.
                ConvCheckText(ref text);

                var matches = regNumber_.Matches(text).Cast<Match>();
                // The Where runs lazily while the loop changes curParNumber, so later matches in
                // the same paragraph are compared with the resynced number.
                foreach (var match in matches.Select(m=>new
                    {
                        Value = regNumberReferece_.Replace(m.Value, string.Empty)
                                        .Replace(ErrorMessages.TypeString_CheckNumber_ParagraphNumber, string.Empty),
                        Index = m.Index
                    }).Where(m=>m.Value.ToInt()!= curParNumber))
               
                {
                    // Reports the expected number, then takes the found one: expecting 2 and
                    // finding 5 yields 2, and the next paragraph is expected to be 6.
                    yield return new CheckNumberResult(  curParNumber,match.Index);
                    // Taking the found number after a mismatch keeps later paragraphs from all being
                    // reported because of one gap.
                    curParNumber = match.Value.ToInt();
                }
            }
            // After the walk, curParNumber holds the last number seen (or -1 when there were no
            // paragraphs); a mismatch with CutMeansParagraphCount yields one extra result at index
            // 0.
            if (curParNumber != description_.CutMeansParagraphCount)
            {
                yield return new CheckNumberResult( curParNumber, 0);
            }
        }
        
        private static void ConvCheckText(ref string i)
        {
            i = regNumberReferece_.Replace(i, string.Empty);
            i = regClaimReference_.Replace(i, string.Empty);
        }

    }
}
