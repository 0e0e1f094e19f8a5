/*
 * Extracts name-and-symbol pairs from a description text and then lengthens names using pairs
 * taken from the claims. The constructor normalizes the separator between names and symbols,
 * splits the text into one paragraph per line and keeps the claim pairs. Execute runs
 * CollectSymbols, which feeds every paragraph to PickupSymbolsInParagraph with two patterns and
 * one shared result list. AdjustNamesByClaims then rewrites names in that list in place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Action
{
    /// <summary>
    /// 説明中に出現する名称概念と記号の組みを抽出するクラス
    /// </summary>
    public partial class PickupSymbolsInExplain{

        #region プロパティ

        /// <summary>
        /// 段落リスト
        /// </summary>
        private List<string> paragraphs;

        /// <summary>
        /// 請求の範囲から得た名称のリスト
        /// </summary>
        private List<SymbolName> claimSymbols = new List<SymbolName>();

        #endregion

        #region メソッド

        #region 名称・記号の抽出

        /// <summary>
        /// 説明文が入力として必要です
        /// </summary>
        public PickupSymbolsInExplain(string text, List<SymbolName> symbols)
        {
            // Splitting happens once, at construction.
            SetParagraphs(SplitParagraphs(text));

            // Replaces the empty initial list. This must not be null, because AdjustNamesByClaims
            // reads its Count.
            claimSymbols = symbols;
        }

        /// <summary>
        /// 段落を取得
        /// </summary>
        /// <returns></returns>
        private List<string> GetParagraphs()
        {
            return paragraphs;
        }
        /// <summary>
        /// 段落を代入
        /// </summary>
        /// <param name="p"></param>
        private void SetParagraphs(List<string> p)
        {
            paragraphs = p;
        }

        /// <summary>
        /// 段落の文章を取得
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private List<string> SplitParagraphs(string text)
        {
            string normalized = text;

            // 名称と記号の区切りを整える
            Regex separatorRegex
                = new Regex(StringLookup.my(-101028537) + ConstRegex.SymbolRaw + StringLookup.my(-101028531)
                        + ConstRegex.Symbol + StringLookup.my(-101036983));
            // The IsMatch test only avoids building the match collection when there is nothing to
            // rewrite.
            if (separatorRegex.IsMatch(normalized))
            {
                foreach (Match match in separatorRegex.Matches(normalized))
                {
                    // String.Replace changes every occurrence of the matched text at once, so the
                    // same text matched again later is already rewritten. The two captured parts
                    // are joined with a fixed separator string.
                    normalized = normalized.Replace(match.Value, match.Groups[1].Value + StringLookup.my(-101039908) + match.Groups[2].Value);
                }
            }

            // 段落を分割します
            normalized = normalized.Replace(StringLookup.my(-101039913), StringLookup.my(-101039908));

            // Each line becomes one paragraph; an empty line gives an empty paragraph entry.
            return normalized.Split('\n').ToList();
        }

        /// <summary>
        /// 名称と符号の組みを全て取得します
        /// </summary>
        /// <returns></returns>
        public SymbolNameList Execute()
        {
            // 名称と符号の組みを全て取得します
            SymbolNameList symbols = CollectSymbols();

            // Names are adjusted in place on the same list that is returned.
            AdjustNamesByClaims(symbols);

            return symbols;
        }

        /// <summary>
        /// 名称と符号の組みを取得する
        /// </summary>
        /// <returns></returns>
        private SymbolNameList CollectSymbols()
        {
            var symbols = new SymbolNameList();
            // Both patterns are built once here and reused for every paragraph.
            Regex exceptionPattern = new Regex(StringLookup.my(-101028506));
            Regex symbolPattern = new Regex(StringLookup.my(-101028579) + ConstRegex.SymbolRaw + StringLookup.my(-101028598));

            // 段落ごとに名称と記号の組みを探す
            GetParagraphs().ForEach(info => PickupSymbolsInParagraph(info, symbolPattern, exceptionPattern, symbols));

            return symbols;
        }

        #endregion

        #region どの主張に含まれている名称なのかを記録

        /// <summary>
        /// 請求の範囲の名称を使って、名称を補う
        /// </summary>
        /// <param name="symbols"></param>
        private void AdjustNamesByClaims(SymbolNameList symbols)
        {
            symbols.SNList.ForEach(symbol =>
            {
                // With no claim pairs nothing changes; the check sits inside the loop and returns
                // from the lambda for each entry.
                if (claimSymbols.Count <= 0) { return; }

                // 同じ記号で、より長い名称を持つ請求の範囲の名称を集める
                List<SymbolName> candidates = claimSymbols.Where(fs => (
                               (fs.SymbolRaw == symbol.SymbolRaw)
                            && fs.Name.Contains(symbol.Name)
                            && fs.Name.Length > symbol.Name.Length
                            && fs.Note.Contains(symbol.Note)
                            && (fs.Note != symbol.Note)
                            ))
                            .ToList();

                // もしかしたら1つしか該当しないかもしれない
                if (candidates.Count == 1)
                {
                    // A candidate must share SymbolRaw and contain the found name while being
                    // strictly longer. Its note must also contain the found note without being
                    // equal to it. For example, a found name 板 with a claim name 支持板 and the same
                    // symbol takes the claim name when that is the only candidate. Only the name
                    // changes; SymbolRaw is passed back unchanged.
                    symbol.SetSymbolName(candidates[0].Name, symbol.SymbolRaw);
                }
                // 一致するクレームに対して、
                else if (candidates.Count >= 2)
                {
                    // 悩んだら、長い名称が入ったクレームメモを採用するのだった
                    SymbolName longest = candidates.OrderBy(i => i.Name.Length).Last();
                    if (longest != null)
                    {
                        // OrderBy is stable, so among candidates tied for the longest name, the
                        // one that comes last in claimSymbols wins.
                        symbol.SetSymbolName(longest.Name, symbol.SymbolRaw);
                    }
                }
            });
        }

        #endregion

        #endregion Methods

    }
}
