/*
 * Builds a text report of a Description's analysis: whether it is English, its claims, its
 * paragraph count, the ranges of its sections and whether it has an abstract. The rows are
 * gathered in a list first and then joined line by line, each line filled with separator
 * characters toward a width of 50.
 */
using EVNELOR.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
namespace EVNELOR.Data
{
    public class InputDataStatus
    {
        private readonly Description _description;
        public InputDataStatus(Description descrip)
        {
            this._description = descrip;
        }
        public string Create()
        {
            var description = this._description;
            // With no description the report is an empty string.
            if (description == null)
            {
                return string.Empty;
            }
            List<string[]> listLine = new List<string[]>();
            listLine.Add(new[] { "解析の結果", description.IsEnglish ? "英語明細書" : "日本語明細書" });
            listLine.Add(new[] { string.Empty });
            listLine.Add(new[] { "【請求項】" });
            listLine.Add(new[] { "　請求項の有無", description.ContainsClaims ? "あり。" : "なし。" });
            listLine.Add(new[] { "　請求項の数", description.ContainsClaims ? description.ClaimStruct.Claims.Count().ToString() : "０。" });
            listLine.Add(new[] { string.Empty });
            listLine.Add(new[] { "【段落数】" });
            // Reports one less than ParagraphCount.
            listLine.Add(new[] { "　段落の数", (description.ParagraphCount - 1).ToString() });
            listLine.Add(new[] { string.Empty });
            listLine.Add(new[] { "【技術分野】", description.ContainsBackground ? "あり。" : "なし。" });
            listLine.Add(new[] { "　技術分野の段落数", description.BeginBackground.ToParagraphFormat() + "～" + description.EndBackground.ToParagraphFormat() });
            listLine.Add(new[] { "【課題を解決するための手段】", description.ContainsMeans ? "あり。" : "なし。" });
            listLine.Add(new[] { "　解決手段の段落数", description.GetParagraphNumberOfMeans().ToParagraphFormat() });
            listLine.Add(new[] { "　図面の説明の段落数", description.GetParagraphNumberOfFigExplanation().ToParagraphFormat() });
            listLine.Add(new[] { "　実施形態の段落数", description.BeginEmbodiment.ToParagraphFormat() + "～" + description.EndEmbodiment.ToParagraphFormat() });
            listLine.Add(new[] { string.Empty });
            listLine.Add(new[] { "【要約】" });
            listLine.Add(new[] { "　要約の有無", !string.IsNullOrEmpty(description.Abstract) ? "あり。" : "なし。" });
            var content = string.Empty;
            listLine.ForEach(v=>
            {
                var padMaxLen=50;// セパレーターの最大数  /*-*/で50個
                // Rows with two parts, a non-null value and a non-empty label get the label, a ﹣
                // fill and the value; all other rows, blank ones included, get the label and a ‥
                // fill.
                if (v.Length == 2 && v[1] != null && v[0] != "")
                {
                var sepaLine = string.Empty.Pad(padMaxLen - v[0].Length - v[1].Length * 2, '﹣');
                    content += v[0] + sepaLine + v[1] + Environment.NewLine;
                }
                else
                {
                    // 見出しの行
                    var sepaLine = string.Empty.Pad(padMaxLen - v[0].Length * 2, '‥');
                    content += v[0] + sepaLine + Environment.NewLine;
                }
            });
            return content;
        }
    }
}
