/*
 * Extracts name and sign pairs from each newline-separated line of one paragraph and records them
 * in the shared SymbolNames, tagged with that paragraph's index. Every addition is made while
 * holding lockObj, so callers that handle several paragraphs at once do not interleave writes to
 * SymbolNames. AdjustSymbolName separately strips a trailing sign from a name that has already
 * been built.
 */
using System.Linq;
using EVNELOR.Action.PickupSymbol;

namespace EVNELOR.Action
{
    public partial class PickupSymbolsWithBrackets
    {
        /// <summary>
        /// 段落１つの行から名称・記号の組みを取り出して加える（保護語を置き換えてから探し、元に戻す）
        /// </summary>
        /// <param name="paragraphIndex">段落番号</param>
        /// <param name="word">記号の置き換え表</param>
        /// <param name="lockObj">SymbolNames への追加を排他するオブジェクト</param>
        private void PickupSymbolsInParagraph(int paragraphIndex, ReplaceSymbolWords word, object lockObj)
        {
            DescriptionData.GetParagraph(paragraphIndex).Split('\n').ToList().ForEach(line =>
            {
                // The steps run in a fixed order: Do masks the line, candidates are extracted,
                // turned into names and filtered, and only the surviving names go through Undo, so
                // every extraction and filtering step sees the masked form.
                var names = FilterSymbolNames(ExtractNamesFromLines(ExtractSymbolCandidates(word.Do(line))));
                names.Select(word.Undo).ToList().ForEach(name =>
                {
                    lock (lockObj)
                    {
                        SymbolNames.Add(CreateSymbolName(name), paragraphIndex);
                    }
                });
            });
        }

        /// <summary>
        /// 名称の語尾に付いた記号を取り除く
        /// </summary>
        private void AdjustSymbolName(SymbolName symbolName)
        {
            // Only Name changes; SymbolRaw is passed back unchanged.
            symbolName.SetSymbolName(RemoveTrailingSymbol(symbolName.Name), symbolName.SymbolRaw);
        }
    }
}
