/*
 * Reshapes raw specification text before the checks run. The constructor stores the text, and each
 * Execute method applies a fixed chain of regex and string replacements.
 * ExecuteForSymbolWithBracket, ExecuteForJPlatPat, and the PDF and proof variants write their
 * result back into the stored text. A second Execute call on the same object therefore works on
 * text that is already changed. ExecuteForNonParagraphJapaneasePatent and ExecuteForWord leave the
 * stored text as it was.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EVNELOR.Extensions;

namespace EVNELOR.FormMainSupport
{
    /// <summary>
    /// 入力前のデータに対して行う前処理をするクラスです。
    /// </summary>
    public class InputDataPreProcess
    {
        private string input;

        /// <summary>
        /// インプットを設定するコンストラクターです。
        /// </summary>
        /// <param name="input">入力文字列</param>
        public InputDataPreProcess(string input)
        {
            Input = input;
        }

        private string Input
        {
            get
            {
                return input;
            }
            set
            {
                input = value;
            }
        }

        /// <summary>
        /// 主に符号チェック用の前処理をするメソッドです。
        /// </summary>
        /// <returns>前処理したInput</returns>
        public string ExecuteForSymbolWithBracket()
        {
            // Also changes the stored text, so later calls on this object see the spaces already
            // removed.
            RemoveSpaceInSymbol();
            return Input;
        }

        /// <summary>
        /// 日本語特許の図面の説明以前を取り除く送りの前処理をするメソッドです。
        /// </summary>
        /// <returns>前処理した文字列</returns>
        public string ExecuteForNonParagraphJapaneasePatent()
        {
            //図面の説明以降を削除するための改行⇒コロンの対応
            var text = Input;
            var newLine = Environment.NewLine;
            var replace = ":";
            var targetBeforeDrawing = new List<string>
                {
                    @"■図","(図1)","（図１）","（図２）","（図３）","（図４）","（図５）","（図６）","（図７）","（図８）","（図９）",
                    @"（符号の説明）","（符合の説明）"
                };
            // Adds a line break after every occurrence of each listed marker before the
            // seven-digit passes below run.
            targetBeforeDrawing.ForEach(_ => text = text.Replace(_, _ + newLine));

            //図面の説明を抜く
            text = Replace(text, newLine, replace);

            // Each listed string is passed to the Replace overload below.
            var target = new List<string>() { "0000029", "0000037", "0000045", "0000052", "0000060" };
            text = Replace(text, newLine, replace, target);

            //文末にのみ現れる，段落を表す記号を（￡00001）に置き換える
            text = FortmatParagraph(text);

            return text;
        }

        /// <summary>
        /// 単語チェック用の前処理をするメソッドです。
        /// </summary>
        /// <returns>前処理したInput</returns>
        public string ExecuteForWord()
        {
            var tab = new Regex("\t");
            // Tabs become four spaces first, and every run of four spaces then becomes a line
            // break, so eight spaces give two breaks. \r, \v and \f each become \n, so a \r\n line
            // end turns into two \n.
            return tab.Replace(Input, "    ").Replace('\r', '\n').Replace('\v', '\n').Replace('\f', '\n').Replace("    ", Environment.NewLine);
        }

        /// <summary>
        /// 特定のIDに対しての置き換え処理をするメソッドです。
        /// </summary>
        /// <param name="input">入力文字列</param>
        /// <param name="newLine">改行コード</param>
        /// <param name="replace">置き換え文字</param>
        /// <param name="target">置き換え対象のID</param>
        /// <returns>前処理したInput</returns>
        private string Replace(string input, string newLine, string replace, List<string> target)
        {
            // Each target is used as a regex pattern. Every match is kept and followed by a
            // newline, the replace string and another newline.
            target.ForEach(_ => input = Regex.Replace(input, _, _ + newLine + replace + newLine));
            return input;
        }

        /// <summary>
        /// 特定のidに対しての置き換え処理をするメソッドです。
        /// </summary>
        /// <param name="input">入力文字列</param>
        /// <param name="newLine">改行コード</param>
        /// <param name="replace">置き換え文字</param>
        /// <returns>前処理したInput</returns>
        private string Replace(string input, string newLine, string replace)
        {
            // Every run of seven half-width digits is replaced by 〒 followed by a line holding
            // only the replace string. The digits are dropped, and an eighth digit in a longer run
            // is kept.
            var regObj = new Regex("[0-9]{7}");
            input = regObj.Replace(input, "〒" + newLine + replace + newLine);
            return input;
        }

        /// <summary>
        /// 段落の書式に整形するメソッドです。
        /// </summary>
        /// <param name="input">入力文字列</param>
        /// <returns>整形した文字列</returns>
        private static string FortmatParagraph(string input)
        {
            var regObj = new Regex(@"（００５１）");
            int value = 1;
            // Each pass replaces only the first remaining match, numbering matches 1, 2, 3 in text
            // order, so the first becomes 「￡００００１」. The loop ends because the replacement no
            // longer contains the pattern.
            while (regObj.IsMatch(input))
            {
                input = regObj.Replace(input, value.ToParagraphFormat(), 1);
                value++;
            }

            return input;
        }

        /// <summary>
        /// J-Platpat用の前処理をするメソッドです。
        /// </summary>
        /// <returns>前処理したInput</returns>
        public string ExecuteForJPlatPat()
        {
            var input = Input;
            // Split drops empty pieces, so [1] is the second non-empty piece around 特許請求の範囲, and
            // the heading is put back in front. Text with fewer than two pieces throws
            // IndexOutOfRangeException.
            input = "特許請求の範囲" + input.Split(new string[] { "特許請求の範囲" }, StringSplitOptions.RemoveEmptyEntries)[1];
            input = input.Split(new string[] { "要　　　　約" }, StringSplitOptions.RemoveEmptyEntries)[0];

            Input = input;
            return Input;
        }

        public string ExecuteForPDF()
        {
            // Must run before InsertLineBreak, which turns every ♯ into a line break and would
            // remove the ♯ this pattern needs.
            removeSpaceInSymbolOnly();

            // Removes a full-width closing bracket together with the − and the non-space character
            // after it, so "）−A" disappears whole.
            Input = new Regex(@"(）−[^\s])").Replace(Input, string.Empty);

            // Adds a line break after every full-width opening bracket.
            Input = new Regex(@"（").Replace(Input, @"（" + Environment.NewLine);

            InsertLineBreak();

            ReduceSpaceAfterParagraph();

            // Each 請求項 starts a new line, and each 「￡ below is followed by a line break.
            Input = new Regex(@"請求項").Replace(Input, Environment.NewLine + @"請求項");
            Input = new Regex(@"「￡").Replace(Input, @"「￡" + Environment.NewLine);

            return Input;
        }

        public string ExecuteForPDFAndSymbolWithBracket()
        {
            removeSpaceInSymbolOnly();

            Input = new Regex(@"(）−[^\s])").Replace(Input, string.Empty);

            Input = new Regex(@"（").Replace(Input, @"（" + Environment.NewLine);

            InsertLineBreak();

            ReduceSpaceAfterParagraph();

            Input = new Regex(@"請求項").Replace(Input, Environment.NewLine + @"請求項");
            Input = new Regex(@"「￡").Replace(Input, @"「￡" + Environment.NewLine);

            // Runs the same chain as ExecuteForPDF, then removes whitespace before 符号 as the last
            // step. Because this runs after the breaks above are inserted, a break added right
            // before 符号 is removed too.
            RemoveSpaceInSymbol();
            return Input;
        }
        public string ExecuteForProof()
        {
            // Inserts a space after 【００ when 以降ないみ follows it directly.
            Input = new Regex(@"【００(?!適用)以降ないみ").Replace(Input, @"【００ 以降ないみ"); //もし抜けていたらスペースを補う
            Input = new Regex(@"【００[^適] ").Replace(Input, @"【００\t");
            // Removes every 【…】 span. The lazy match makes each span end at its first 】.
            Input = new Regex(@"【.*?】").Replace(Input, string.Empty);
            // The regex \t matches a tab character, and each tab becomes 【.
            Input = new Regex(@"\t").Replace(Input, @"【");
            return Input;
        }
        private void ReduceSpaceAfterParagraph()
        {
            // Matches a five-character run inside full-width brackets, such as （００５１２）, when a
            // line break follows. The whole match, break included, becomes （００） and a space.
            Regex regObj = new Regex(@"（[０１２３４５６７８９＿０-９-１-９]{5}）" + Environment.NewLine);
            Input = regObj.Replace(Input, @"（００） ");
        }

        private void RemoveSpaceInSymbol()
        {
            // The lookahead keeps 符号 itself. Only the whitespace right before it, line breaks
            // included, is dropped.
            Regex regObj = new Regex(@"\s+(?=符号)");
            Input = regObj.Replace(Input, string.Empty);
        }

        private void InsertLineBreak()
        {
            Regex regObj = new Regex(@"♯");
            // Every ♯ becomes a platform line break.
            Input = regObj.Replace(Input, Environment.NewLine);
        }

        private void removeSpaceInSymbolOnly()
        {
            // \) escapes the parenthesis, and the final ] is literal because it stands outside a
            // character class. The whole marker, from 」 through the line break to ], becomes （００）
            // and a space.
            Regex regObj = new Regex(@"」" + Environment.NewLine + @"♯\)特定範囲符号の説明]");
            Input = regObj.Replace(Input, @"（００） ");
        }
    }
}
