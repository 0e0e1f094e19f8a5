/*
 * Scans Japanese text for three kinds of numbered headings, built from the regex_drawing,
 * regex_figure and regex_table strings, and returns their numbers with positions. English gives an
 * empty list, and any other language throws NotImplementedException. GetIllegalNumbers runs once
 * per heading kind, so each kind is ordered on its own; results are appended kind by kind, not by
 * position in the text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Extensions;
using EVNELOR.Data.Descriptions;

namespace EVNELOR.Action.CheckNumbers
{
    public static class CheckMiscNumbers
    {
        public static List<CheckNumberResult> Execute(string text, Language lang)
        {
            switch (lang)
            {
                case Language.Japanease:
                    var list = new List<CheckNumberResult>();
                    list.AddRange(GetIllegalNumbers(text, ErrorMessages.regex_drawing));
                    list.AddRange(GetIllegalNumbers(text, ErrorMessages.regex_figure));
                    list.AddRange(GetIllegalNumbers(text, ErrorMessages.regex_table));
                    return list;
                case Language.English:
                    return new List<CheckNumberResult>();
                default:
                    // Any language value besides the two handled lands here and fails at once.
                    throw new System.NotImplementedException();
            }
        }
        private static IEnumerable<CheckNumberResult> GetIllegalNumbers(string text, string Header)
        {
            var ret = new List<CheckNumberResult>();
            // Header is inserted into the pattern unescaped, between the look-behind prefix and
            // the trailing number pattern.
            var claimRegex = new Regex(ErrorMessages.regex_header + Header + ErrorMessages.regex_numbers);

            if (!claimRegex.IsMatch(text))
            {
                return ret;
            }
            int prev = -1;
            // Header is removed from the matched value before ToInt. prev is local to this call
            // and rewritten as each match passes, so a match is kept only when its number exceeds
            // the one before it: 1,1,2 keeps 1 and 2.
            ret = claimRegex.Matches(text).Cast<Match>()
                            .Select(m => new CheckNumberResult( m.Value.Replace(Header, string.Empty).ToInt(), m.Index))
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
