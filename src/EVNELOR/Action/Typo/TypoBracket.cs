/*
 * Checks every paragraph for unbalanced brackets, one bracket type at a time. For each type, Match
 * pulls that type's brackets out in order with a regex and runs a stack check on them. Each
 * bracket type with at least one failing paragraph produces one Critical result listing the
 * 0-based indexes of those paragraphs.
 */
using EVNELOR.Data;
using EVNELOR.Data.Result;
using GALNOTO.Config;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Action.Typo
{
    /// <summary>
    /// 括弧の不整合を摘出するクラス
    /// </summary>
    public class TypoBracket : SearchBase
    {
        // 検査対象の括弧対
        private readonly BracketPair[] cls_BracketPair;

        /// <summary>
        /// Positions in this list are the paragraph numbers reported in the results.
        /// </summary>
        private readonly List<string> paragraphTexts;

        // 括弧のペアを定義する内部クラス
        internal sealed class BracketPair
        {
            private string str_left_str;
            private string str_right_str;

            public string STR_left
            {
                get { return this.str_left_str; }
                set { this.str_left_str = value; }
            }

            public string STR_right
            {
                get { return this.str_right_str; }
                set { this.str_right_str = value; }
            }
        }

        //パブリックコンストラクタ
        public TypoBracket(List<string> paragraphs)
        {
            // Left and right values are regex patterns, so the ASCII brackets are written with a
            // leading backslash; the full-width brackets are used as they are.
            BracketPair[] bracketPairs = new[] {
                    new BracketPair{STR_left = "\\"+"<", STR_right = "\\" + ">"},
                    new BracketPair{STR_left = "\\(", STR_right = "\\)"},
                    new BracketPair{STR_left = "「", STR_right = "」"},
                    new BracketPair{STR_left = "｛", STR_right = "｝"},
                    new BracketPair{STR_left = "『", STR_right = "』"},
                    new BracketPair{STR_left = "（", STR_right = "）"} };

            cls_BracketPair = bracketPairs;
            paragraphTexts = paragraphs;
        }

        //パブリックメソッド
        public List<VariousItem> Search()
        {
            int num = paragraphTexts.Count;

            var items = new List<VariousItem>();
            for (int i = 0; i < cls_BracketPair.Length; i++)
            {
                string openBracket = cls_BracketPair[i].STR_left;
                string closeBracket = cls_BracketPair[i].STR_right;
                string pairLabel = "『" + openBracket + "』" + "『" + closeBracket + "』" + "の括弧対は";
                // A paragraph is reported when Match returns false. The query is deferred, so Any
                // and ToList each run Match over the paragraphs again.
                var rangeList = Enumerable.Range(0, num).Where(index => !this.Match(paragraphTexts[index], openBracket, closeBracket, openBracket + '|' + closeBracket));

                if (!rangeList.Any())
                {
                    continue;
                }

                string errorWord = openBracket + "～" + closeBracket + "の括弧対";

                // 括弧の不整合が見つかった場合
                var itemWord = new VariousItem(rangeList.ToList(), pairLabel, errorWord, VariousItem.Possibility.High, null);

                itemWord.Info.Message = "「" + errorWord + "」" + "には不整合なものがあります。";
                itemWord.Info.Level = AlertInfo.AlertLevel.Critical;
                items.Add(itemWord);
            }
            return items;
        }

        /// <summary>
        /// 文字列中の括弧が対になっているかを確認する。
        /// </summary>
        /// <param name="text">文字列</param>
        /// <param name="left">開き括弧</param>
        /// <param name="right">閉じ括弧</param>
        /// <param name="pattern">括弧を抜き出すパターン</param>
        /// <returns>括弧が対になっていたらTrue、そうでなければFalse</returns>
        private bool Match(string text, string left, string right, string pattern)
        {
            //一段落に出現した括弧を抜きだす
            IEnumerable<string> list = new Regex(pattern).Matches(text).Cast<Match>().Select(m => m.Value);

            //括弧が対になっていることを確認する
            Stack<string> stack = new Stack<string>();
            // Each extracted token is tested against the left pattern first, so a token is treated
            // as a closer only when it is not an opener.
            Regex regex_left = new Regex(left);
            Regex regex_right = new Regex(right);

            foreach (string bracket in list)
            {
                if (regex_left.IsMatch(bracket))
                {
                    stack.Push(bracket);
                }
                else if (regex_right.IsMatch(bracket) && (stack.Any() && this.MatchedBracket(bracket, stack.Peek())))
                {
                    // A closer pops only when an opener is on the stack and MatchedBracket holds,
                    // while a closer with nothing open returns false at once. Example: '（a（b）'
                    // pushes twice and pops once, so one opener remains and the paragraph fails.
                    stack.Pop();
                }
                else if (regex_right.IsMatch(bracket))
                {
                    //括弧が閉じなかった場合
                    return false;
                }
            }

            //括弧が整っていた場合
            return !stack.Any();
        }

        /// <summary>
        /// Only openers are ever pushed, so this is true whenever the closer's text differs from
        /// the opener's text.
        /// </summary>
        private bool MatchedBracket(string bracket, string bracket_top)
        {
            return bracket != bracket_top;
        }

        /// <summary>
        /// Ignores config and delegates to Search().
        /// </summary>
        public List<VariousItem> Search(EvnelorConfig config)
        {
            return this.Search();
        }
    }
}
