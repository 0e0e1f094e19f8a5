/*
 * Records which spans of one text are already taken so later matches can skip them, using
 * half-open ranges and a linear scan.
 */
using System.Collections.Generic;

namespace GALNOTO.EVNELOR.Plugin
{
    public partial class AddSymbolToClaim
    {
        /// <summary>
        /// 注記対象の本文と、すでに取られた範囲 (終了位置は含まない)
        /// </summary>
        private sealed partial class SymbolMatchScope
        {
            private readonly string _text;
            private readonly List<(int start, int end)> _occupied = new List<(int start, int end)>();

            internal SymbolMatchScope(string text)
            {
                _text = text ?? string.Empty;
            }

            private string GetText() => _text;

            private bool HasOverlap(int start, int end)
            {
                foreach (var range in _occupied)
                {
                    // Half-open test: (3,5) and (5,8) only touch and do not overlap, while (3,6)
                    // and (5,8) share index 5.
                    if (start < range.end && range.start < end)
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Adds without merging or checking for overlap.
            /// </summary>
            private void MarkOccupied(int start, int end) => _occupied.Add((start, end));
        }
    }
}
