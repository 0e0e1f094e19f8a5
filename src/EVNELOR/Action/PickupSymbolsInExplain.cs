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
            // The paragraphs are split once at construction, so later changes to the source text
            // have no effect on this instance.
            SetParagraphs(SplitParagraphs(text));

            // The caller's list is held by reference, not copied.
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
        /// <param name="p"></param>
        /// <returns></returns>
        private List<string> SplitParagraphs(string p)
        {
            string q = p;

            // 名称と記号の区切りを整える
            Regex q5
                = new Regex(StringLookup.my(-101028537) + ConstRegex.SymbolRaw + StringLookup.my(-101028531)
                        + ConstRegex.Symbol + StringLookup.my(-101036983));
            if (q5.IsMatch(q))
            {
                foreach (Match q6 in q5.Matches(q))
                {
                    // Each matched text is replaced everywhere it appears, so repeated occurrences
                    // are normalised together.
                    q = q.Replace(q6.Value, q6.Groups[1].Value + StringLookup.my(-101039908) + q6.Groups[2].Value);
                }
            }

            // 段落を分割します
            q = q.Replace(StringLookup.my(-101039913), StringLookup.my(-101039908));

            // Splitting on '\n' keeps empty lines as empty paragraphs.
            return q.Split('\n').ToList();
        }

        /// <summary>
        /// 名称と符号の組みを全て取得します
        /// </summary>
        /// <returns></returns>
        public SymbolNameList Execute()
        {
            // 名称と符号の組みを全て取得します
            SymbolNameList r = CollectSymbols();

            // Names are widened from claims after all paragraphs are collected, so every pair is
            // compared with the full claim list.
            AdjustNamesByClaims(r);

            return r;
        }

        /// <summary>
        /// 名称と符号の組みを取得する
        /// </summary>
        /// <returns></returns>
        private SymbolNameList CollectSymbols()
        {
            var symbols = new SymbolNameList();
            Regex exceptionPattern = new Regex(StringLookup.my(-101028506));
            // The patterns are built once here and shared across all paragraphs.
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
        /// <param name="r"></param>
        private void AdjustNamesByClaims(SymbolNameList r)
        {
            r.SNList.ForEach(p =>
            {
                // With no claim names, every pair keeps its own name.
                if (claimSymbols.Count <= 0) { return; }

                // 同じ記号で、より長い名称を持つ請求の範囲の名称を集める
                List<SymbolName> l = claimSymbols.Where(fs => (
                               (fs.SymbolRaw == p.SymbolRaw)
                            && fs.Name.Contains(p.Name)
                            && fs.Name.Length > p.Name.Length
                            && fs.Note.Contains(p.Note)
                            && (fs.Note != p.Note)
                            ))
                            .ToList();

                // もしかしたら1つしか該当しないかもしれない
                if (l.Count == 1)
                {
                    // A claim name is used only if it has the same symbol, strictly contains the
                    // current name, and has a note that contains this note but differs from it.
                    p.SetSymbolName(l[0].Name, p.SymbolRaw);
                }
                // 一致するクレームに対して、
                else if (l.Count >= 2)
                {
                    // 悩んだら、長い名称が入ったクレームメモを採用するのだった
                    SymbolName q = l.OrderBy(i => i.Name.Length).Last();
                    // Last() on a list of two or more never returns null, so this check always
                    // passes.
                    if (q != null)
                    {
                        p.SetSymbolName(q.Name, p.SymbolRaw);
                    }
                }
            });
        }

        #endregion

        #endregion Methods

    }
}
