/*
 * Scans one line of the reference-sign list: a line that matches exceptionPattern anywhere is
 * skipped whole; otherwise every symbolPattern match becomes a SymbolName built from its two
 * trimmed groups, which is appended to symbols unless an equal entry already exists.
 */
using System.Text.RegularExpressions;

namespace EVNELOR.Action
{
    public partial class PickupSymbolsInExplain
    {
        /// <summary>
        /// 【符号の説明】の１行から記号（グループ1）と名称（グループ2）の組みを加える
        /// </summary>
        /// <param name="paragraph">行</param>
        /// <param name="symbolPattern">記号・名称の組みの正規表現</param>
        /// <param name="exceptionPattern">対象外の行の正規表現</param>
        /// <param name="symbols">加える先</param>
        private void PickupSymbolsInParagraph(string paragraph, Regex symbolPattern, Regex exceptionPattern, SymbolNameList symbols)
        {
            if (exceptionPattern.IsMatch(paragraph)) { return; }

            foreach (Match match in symbolPattern.Matches(paragraph))
            {
                var symbolName = new SymbolName(match.Groups[2].Value.Trim(), match.Groups[1].Value.Trim());
                // The duplicate test compares both Name and SymbolRaw, so the same name under a
                // different sign is still added; SNList is scanned linearly for every match.
                if (!symbols.SNList.Exists(s => s.Name == symbolName.Name && s.SymbolRaw == symbolName.SymbolRaw))
                {
                    symbols.Add(symbolName);
                }
            }
        }
    }
}
