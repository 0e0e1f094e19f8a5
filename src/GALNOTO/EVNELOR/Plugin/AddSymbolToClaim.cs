/*
 * Finds every literal occurrence of each figure component name in the detailed description and
 * lazily yields one Position per distinct character span, with the component's symbols attached; a
 * span already reported under an earlier name is skipped, so the first name listed for it wins.
 */
using GALNOTO.EVNELOR.Model.DTO;
using GALNOTO.EVNELOR.Model.Engine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace GALNOTO.EVNELOR.Plugin
{
    public partial class AddSymbolToClaim : GALNOTO.EVNELOR.Model.PluginExecute
    {
        public override IEnumerable<Position> Execute(GetClaim.GetClaimData data) => Prepare(data);

        internal IEnumerable<Position> Prepare(GetClaim.GetClaimData raw)
        {
            var stringSearch = raw.PatentDescription.DetailedDescription;

            var appeared = new List<Regex>();

            foreach (var symbol in from e in raw.PatentDescription.FIGExplanation from s in e.Component select s)
            {
                var name = symbol.Name;
                // Regex.Escape makes the name match literally, so characters such as parentheses
                // in a name are not treated as pattern syntax.
                var enumerator = new Regex(Regex.Escape(name)).Matches(stringSearch).GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var match = (Match)enumerator.Current;
                    var start = match.Index;
                    var end = match.Index + match.Value.Length;
                    if (appeared.Any(e => e.IsMatch($"{start}-{end}")))
                        continue;

                    // Anchors make a recorded span match only that exact start-end text, so
                    // "10-14" never matches "110-145".
                    appeared.Add(new Regex($"^{start}-{end}$"));
                    // The last argument is inclusive: "gear" found at index 10 gives end 14 and is
                    // reported as 10 to 13.
                    yield return new Position(name, string.Join(",", symbol.Symbols ?? new List<string> { symbol.SymbolRaw }), start, end - 1);
                }
            }

            yield break;
        }
    }
}
