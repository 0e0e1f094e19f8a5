/*
 * Labels each line of a Japanese patent specification with the most recent 【...】 section heading
 * named in AreaTitle, found at or before that line, so that GetAreaName can answer by line index.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Action.ExternalTools
{
    /// <summary>
    /// 明細書の段落のエリア名を取得するクラス
    /// </summary>
    public class ParagraphMap
    {
        #region --- Fields ---
        readonly string[] _areaNames;
        #endregion

        #region --- Constructor ---
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text"></param>
        public ParagraphMap(string text)
        {
            if (text == null)
            {
                // With null text the map has one entry, left null, so GetAreaName(0) returns null
                // and every other index returns an empty string.
                _areaNames = new string[1];
                return;
            }

            // "\n\r" becomes "\r" but "\r\n" stays, and splitting on both characters puts an empty
            // entry between them: "a\r\nb" gives ["a", "", "b"], so line indices count those empty
            // entries.
            string[] paragraphs = text.Replace("\n\r", "\r").Split('\n', '\r');

            _areaNames = new string[paragraphs.Length];

            var regexs = System.Enum.GetNames(typeof(AreaTitle))
                .Select(name => new Regex("【" + name + "】")).ToArray();

            string areaName = string.Empty;
            for (int i = 0; i < paragraphs.Length; i++)
            {
                var str = paragraphs[i];
                // If a line holds several headings, the first in AreaTitle declaration order wins;
                // lines before any heading get an empty string.
                var matched = regexs.FirstOrDefault(r => r.IsMatch(str));
                if (matched != null) areaName = matched.Match(str).Value;

                _areaNames[i] = areaName;
            }
        }
        #endregion

        #region --- Methods ---
        /// <summary>
        /// 段落番号を引数に、エリア名を返却する
        /// </summary>
        /// <param name="lineIndex">段落番号</param>
        /// <returns>エリア名</returns>
        public string GetAreaName(int lineIndex)
        {
            if (lineIndex < 0 || lineIndex >= _areaNames.Length)
            {
                return string.Empty;
            }

            return _areaNames[lineIndex];
        }


        /// <summary>
        /// エリア名の列挙
        /// </summary>
        public enum AreaTitle
        {
            特許請求の範囲,
            技術分野,
            背景技術,
            先行技術文献,
            発明が解決しようとする課題,
            課題を解決するための手段,
            発明の効果,
            図面の簡単な説明,
            発明を実施するための形態,
            符号の説明,
            要約
        }
        #endregion
    }
}
