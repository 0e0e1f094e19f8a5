/*
 * Builds a Japanese patent abstract from a Description. GetProblem trims the problem statement,
 * the first structured claim becomes the solution, and both are placed in a fixed heading
 * template. Execute throws if the description is not Japanese, lacks the problem section or has no
 * structured claims.
 */
using System.Text.RegularExpressions;
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using EVNELOR.Extensions;

namespace EVNELOR.Action
{
    public class CreateAbstract
    {
        private Description _description;

        public CreateAbstract(Description description)
        {
            _description = description;
        }

        public string Execute()
        {
            if (_description.Language != Language.Japanease)
            {
                throw new System.Exception("日本語の明細書で実行してください");
            }
            if (string.IsNullOrEmpty(_description.OnlyProblem))
            {
                throw new System.Exception("「発明が解決しようとする課題」が未構造化です");
            }
            if (_description.ContainsClaims == false)
            {
                throw new System.Exception("請求項を構造化していません");
            }

            var problem = GetProblem(_description.OnlyProblem);

            // Claims[0] is taken as claim 1, and its text is flattened by the one-argument
            // GetResultText.
            var claim一 = _description.ClaimStruct.Claims[0].Text;
            var solution = GetResultText(claim一);

            return GetResultText(problem, solution);
        }

        string GetProblem(string text)
        {
            // Captures the text after または up to すると or した結果, when that is followed by 、 or 。 at
            // the very end.
            Regex regex1st = new Regex(
                @"(または|または)、?(?<text>.*)(すると|した結果)(、|。)$");
            // Second choice: captures the text before と、 when the text ends with ものである。.
            Regex regex2nd = new Regex(
                @"(?<text>.*)と、.*ものである。$");
            var regexs = new System.Collections.Generic.List<Regex>();
            regexs.Add(regex1st);
            regexs.Add(regex2nd);

            // Patterns are tried in list order and the first match wins; with no match the whole
            // problem text is returned. Because . does not match a newline, a multi-line text can
            // match only within its last line.
            foreach (var regex in regexs)
            {
                if (regex.IsMatch(text) == true)
                {
                    return regex.Match(text).Groups["text"].Value;
                }
            }

            return text;
        }
        
        string GetResultText(string problem, string solution)
        {
            return "【書類名】要約書" + System.Environment.NewLine +
                "【要約】" + System.Environment.NewLine +
                "【課題】" + problem + System.Environment.NewLine +
                "【解決手段】" + solution + System.Environment.NewLine +
                "【選択図】" + System.Environment.NewLine;
        }

        string GetResultText(string strText)
        {
            // Removes line breaks, the 【請求項1】 heading, every 。 and half-width spaces; full-width
            // spaces remain.
            return strText
                .Replace(System.Environment.NewLine, string.Empty)
                .Replace("【請求項1】", string.Empty)
                .Replace("。", string.Empty)
                .Replace(" ", string.Empty).Trim();
        }
    }
}
