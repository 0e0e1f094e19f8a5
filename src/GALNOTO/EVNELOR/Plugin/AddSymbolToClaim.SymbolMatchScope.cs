/*
 * Finds literal occurrences of a symbol's name in the scope's text and yields each one as a
 * SymbolReference, skipping any span that HasOverlap rejects and recording accepted spans through
 * MarkOccupied.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GALNOTO.EVNELOR.Model;

namespace GALNOTO.EVNELOR.Plugin
{
    public partial class AddSymbolToClaim
    {
        private sealed partial class SymbolMatchScope
        {
            /// <summary>
            /// Because this is an iterator, each MarkOccupied call happens only as the caller
            /// enumerates, so an unenumerated result reserves nothing.
            /// </summary>
            internal IEnumerable<SymbolReference> FindRanges(Symbol symbol)
            {
                var name = symbol.Name;
                // Escaping makes characters like dots in the name match literally.
                var regex = new Regex(Regex.Escape(name));
                var matches = regex.Matches(GetText());
                foreach (Match match in matches)
                {
                    int start = match.Index;
                    // End is exclusive: a match at index 4 with length 3 gives end 7, and the
                    // yielded MaxIndex is 6.
                    int end = match.Index + match.Value.Length;
                    if (HasOverlap(start, end))
                        continue;
                    MarkOccupied(start, end);
                    yield return new SymbolReference
                    {
                        Name = name,
                        Symbols = string.Join(", ", symbol.Symbols ?? new List<string> { symbol.SymbolRaw }),
                        MinIndex = start,
                        MaxIndex = end - 1//시작과 끝이 같으면 선택하지 않기 때문에 하나 빼줘야 함
                    };
                }
            }
        }
    }
}
