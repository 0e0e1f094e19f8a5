using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR;

namespace GALNOTO.EVNELOR.Model.Action.Typo
{
    public partial class TypoMissing第 : ITypoSearcher
    {
        public IEnumerable<VariousItem> Spell()
        {
            Regex r;
            Match m;
            // Each distinct article number written in the correct form is checked once, so
            // repeated correct references do not produce duplicate reports.
            foreach (var key in new Regex(@"第(\p{N}|\p{N}{2}|\p{N}{3})条").Matches(this.sourceText).Cast<Match>()
                .Select(x => x.Groups[1].Value).Distinct())
            {
                // The lookbehind skips occurrences already preceded by 第 or by a digit of a
                // longer number, leaving only the bare form.
                r = new Regex($@"(?<![第\p{{N}}]){key}条");
                // Only the first bare occurrence per number is reported.
                m = r.Match(this.sourceText);
                if (m.Success)
                {
                    yield return new VariousItem(new List<int> { 0 },
                           $"{m.Value} → 第{m.Value}",
                           $"第{m.Value}に直す",
                           VariousItem.Possibility.High);
                }
            }
        }
    }
}
