/*
 * Counts word frequencies in a patent description. The constructor may cut off leading document
 * information, then Execute scans each paragraph in parallel, strips reserved tags, brackets and
 * comparison expressions, extracts candidate words with one regex, cleans each word through three
 * removal steps, and adds non-empty results to a shared WordFrequencyList, which is sorted by
 * frequency at the end.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;

namespace EVNELOR.Action
{
    public class CheckWordFrequency
    {
        private readonly Description description_;
        private readonly WordFrequencyList wordfrequency_;
        public CheckWordFrequency(Description descrip_)
        {
            description_ = RemoveDocInfo(descrip_);
            wordfrequency_ = new WordFrequencyList();
        }

        private Description RemoveDocInfo(Description descrip_)
        {
            // IndexOf returns -1 for an absent label, so Min is negative unless all three labels
            // occur; then the description is kept as is.
            var index = new List<string>() { ErrorMessages.label_descripionStart, ErrorMessages.label_claimStart, ErrorMessages.label_abstractStart }.Select(i => descrip_.Text.IndexOf(i)).Min();

            if (index < 0) return descrip_;

            // Text is cut only when the part before the earliest label contains
            // header_Tag_Description; the new text starts at that label.
            if (!descrip_.Text.Substring(0, index).Contains(ErrorMessages.header_Tag_Description)) return descrip_;

            var text = descrip_.Text.Substring(index);
            return new Description(text, true);
        }

        public WordFrequencyList Execute()
        {
            var lockObject = new object();
            // Each entry is used as a regex pattern and removed from the paragraph, in list order.
            var replaceptions = new List<string>() { ErrorMessages.regex_EvnelorReserved, ConstRegex.OpenandClose, ErrorMessages.TypeString_RegexTypeEquals, ErrorMessages.TypeString_RegexTypeGreaterLess };
            var searchExceptionRegex = new Regex(ErrorMessages.regex_ParWithPeriod + ConstRegex.searchException + ErrorMessages.regex_EndParWithPeriod);

            // Each iteration counts the words of one paragraph, in the description's language.
            Parallel.For(0, description_.IsEnglish ? description_.DescriptionEn.ParagraphCount : description_.ParagraphCount, index =>
            {
                var target = description_.GetParagraph(index);
                target = ReplaceText(target, replaceptions);

                // Matches containing any IsContain string are dropped; the rest go through
                // ReplaceSymbols, then RemoveSymbol, then RemoveDoubleParenthesies, and words left
                // empty are skipped.
                var matches = from match in searchExceptionRegex.Matches(target).Cast<Match>() where !IsContain(match.Value) select this.RemoveDoubleParenthesies(this.RemoveSymbol(this.ReplaceSymbols(match.Value))) into word where !string.IsNullOrEmpty(word) select word;

                // The query is lazy, so matching and cleanup actually run inside this lock;
                // WordFrequencyList is shared by all iterations.
                lock (lockObject)
                {
                    foreach (var match in matches)
                    {
                         wordfrequency_.Add(match);
                    }
                }
            });

            // Sorting after the loop makes the final order independent of the order the parallel
            // iterations finished.
            wordfrequency_.SortByFrequency();
            return wordfrequency_;
        }

        private string ReplaceSymbols(string str)
        {
            var symbols = new List<string>() { ErrorMessages.symbol_blacklette, ErrorMessages.symbol_Webarrow, ErrorMessages.symbol_blackLargeCircle, ErrorMessages.symbol_blackTriangle, ErrorMessages.symbol_other };
            // Plain string replacement: each listed character is removed wherever it occurs.
            symbols.ForEach(i => str = str.Replace(i, string.Empty));
            return str;
        }

        private static string ReplaceText(string text, List<string> removeRegex)
        {
            // Each pattern applies to the result of the one before, so order matters.
            removeRegex.ForEach(i => text = Regex.Replace(text, i, string.Empty));
            return text;
        }

        private bool IsContain(string str)
        {
            var blackList = new List<string>() { ErrorMessages.TypeString_RegexCompareWith, ErrorMessages.TypeString_ParenthesisClosed, ErrorMessages.StringKeyword_ParStart, ErrorMessages.StringKeyword_ParEnd };
            // Ordinal substring test: a match holding any one of the four strings is rejected.
            return blackList.Any(i => str.Contains(i));
        }

        private string RemoveSymbol(string target)
        {
            // The first two resource strings are joined with no separator and form one alternative
            // together; the number pattern is the second alternative.
            var removeSymbolAndNumberReg = new Regex(ErrorMessages.regex_RemoveSymbolandEvnelorReserved + ErrorMessages.stirng_Kanji + "|" + ErrorMessages.stirng_Number);

            return removeSymbolAndNumberReg.Replace(target, string.Empty);

        }

        private string RemoveDoubleParenthesies(string target)
        {
            // Removes each double-quoted span, quotes included.
            var removeDoubleParReg = new Regex(ErrorMessages.regex_DoubleQuote + ErrorMessages.regex_IncludeWithInDoubleQuote + ErrorMessages.regex_DoubleQuote);

            return removeDoubleParReg.Replace(target, string.Empty);

        }

    }

}
