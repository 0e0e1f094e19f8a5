/*
 * Resolves a symbol string to registered symbol names. GetParsedSymbolNames splits the input with
 * ParsedSymbol.Parse into a bare part and a bracketed part. It looks up each part through
 * GetSymbolNames, which compares half-width forms when ignoreWide is true and exact Symbol values
 * otherwise. The matched names are joined with commas, with SymbolNotFound substituted when
 * nothing matches, and the bracketed result is wrapped in "|" and appended after the bare one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALNOTO.EVNELOR.IPC.Model
{
    public static class SymbolItemsExtension
    {
        /// <summary>
        /// Returned in place of a name list for any part that matches no item.
        /// </summary>
        public static readonly string SymbolNotFound = "図号・図符が登録されていません。";

        private static List<string> GetSymbolNames(this List<SymbolItem> symbolItems, string symbolBare, bool ignoreWide)
        {
            var matchSymbol = hankaku(symbolBare, ignoreWide);
            if (ignoreWide == true)
            {
                // Both sides are half-width here, the item's cached SymbolHankaku and the
                // converted query, so full- and half-width spellings of the same symbol match.
                return symbolItems.Where(x => x.SymbolHankaku == matchSymbol).Select(x => x.SymbolName).ToList();
            }
            else
            {
                // Plain string equality against Symbol, so width differences count as mismatches.
                return symbolItems.Where(x => x.Symbol == matchSymbol).Select(x => x.SymbolName).ToList();
            }
        }

        private static string hankaku(string s, bool ignoreWide)
        {
            if (ignoreWide == false) return s;

            return CSharp.Japanese.Kanaxs.Kana.ToHankaku(s);
        }

        /// <summary>
        /// 図符を図号名をパースした結果を返す。"|"区切りで、左が裸の図符に対応する図号名、右が[]内の図符に対応する図号名を表す
        /// </summary>
        public static string GetParsedSymbolNames(this List<SymbolItem> symbolItems, string symbol, bool ignoreWide = true)
        {
            var parsedSymbol = ParsedSymbol.Parse(symbol);

            var bare = string.Empty;
            if (!String.IsNullOrEmpty(parsedSymbol.BareSymbol))
            {
                bare = JoinNames(symbolItems.GetSymbolNames(parsedSymbol.BareSymbol, ignoreWide));
            }

            var bracketed = string.Empty;
            if (!String.IsNullOrEmpty(parsedSymbol.BracketedSymbol))
            {
                bracketed = "|" + JoinNames(symbolItems.GetSymbolNames(parsedSymbol.BracketedSymbol, ignoreWide)) + "|";
            }
            // For example, a bare part matching A and B and a bracketed part matching nothing
            // gives "A,B|" + SymbolNotFound + "|"; when neither part is present, the result is an
            // empty string.
            return bare + bracketed;
        }

        private static string JoinNames(this List<string> names)
        {
            if (names.Any() == false) return SymbolNotFound;

            // Names are not deduplicated, so two matching items with the same name make it appear
            // twice.
            return string.Join(",", names);
        }
    }
}
