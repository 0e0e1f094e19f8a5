/*
 * Cuts a Japanese patent text into named sections by its headings in 【】. The constructor looks up
 * every section once through Text, which takes what follows the first occurrence of the heading
 * and cuts it at the first match of an end pattern; Text_sub supplies a fixed end pattern. A
 * section comes back as a list holding one Paragraph numbered 0, or as an empty list when the
 * heading is absent. Paragraph pairs a number with its text.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using EVNELOR.Extensions;
using System.Text.RegularExpressions;

namespace EVNELOR.Data.Descriptions
{
    public class DescriptionNonParagraph
    {
        private string _rawText;
        private IEnumerable<Paragraph> _background;
        private IEnumerable<Paragraph> _problem;
        private IEnumerable<Paragraph> _means;
        private IEnumerable<Paragraph> _figexplanation;
        private IEnumerable<Paragraph> _embodiment;
        private IEnumerable<Paragraph> _symbolexplanation;
        private IEnumerable<Paragraph> _claims;
        private IEnumerable<Paragraph> _abstract;

        public DescriptionNonParagraph(string text)
        {
            SetRawText(text);
            SetBackground(this.Text_sub("技術分野"));
            SetProblem(this.Text_sub("背景技術"));
            SetMeans(this.Text_sub("課題を解決するための手段"));
            // Claims end at the next bracketed heading that is no claim heading, the abstract at
            // the next opening bracket of any kind, while Text_sub sections end at the next full
            // bracketed heading.
            SetClaims(this.Text("特許請求の範囲", "【(?!請求項)[^】]*】"));
            // The figure explanation ends at the first later occurrence of the plain words 符号の説明,
            // bracketed or not.
            SetFigExplanation(this.Text("図面の簡単な説明", "符号の説明"));
            SetEmbodiment(this.Text_sub("発明を実施するための形態"));
            SetAbstract(this.Text("要約", "【"));
            SetSymbolExplanation(this.Text_sub("符号の説明"));
        }

        public string RawText { get => this._rawText; }
        private void SetRawText(string i)
        {
            this._rawText = i;
        }

        private IEnumerable<Paragraph> Text_sub(string i)
        {
            // The greedy [^>]* can run on to a later 】, but Text only uses where the match starts,
            // so the cut lands at the first 【 that some later 】 closes with no > between them.
            return this.Text(i, "【[^>]*】");
        }

        private IEnumerable<Paragraph> Text(string tgt, string endMark)
        {
            var searchTerms = "【" + tgt + "】";
            // A missing heading gives an empty list, never null.
            if (!this.RawText.Contains(searchTerms))
            {
                return new List<Paragraph>();
            }
            // The section starts right after the first occurrence of the heading; any later repeat
            // of the same heading is ignored.
            var startlen = this.RawText.IndexOf(searchTerms) + searchTerms.Length;
            var temp = this.RawText.Substring(startlen);
            var endlen = new Regex(endMark).Match(temp).Value;
            // With no end match the section runs to the end of the text, and nothing is trimmed.
            // Example: in …【技術分野】abc【背景技術】def the Background section is abc.
            var result = endlen != string.Empty ? temp.Substring(0, temp.IndexOf(endlen)) : temp;
            var paragraph = new List<Paragraph>
                {
                    new Paragraph(0, result)
                };

            return paragraph;
        }


        public IEnumerable<Paragraph> Background { get => this._background; }
        private void SetBackground(IEnumerable<Paragraph> i) { this._background = i; }

        public IEnumerable<Paragraph> Problem { get => this._problem; }
        private void SetProblem(IEnumerable<Paragraph> i) { this._problem = i; }

        public IEnumerable<Paragraph> Means { get => this._means; }
        private void SetMeans(IEnumerable<Paragraph> i) { this._means = i; }

        public IEnumerable<Paragraph> FigExplanation { get => this._figexplanation; }
        private void SetFigExplanation(IEnumerable<Paragraph> i) { this._figexplanation = i; }

        public IEnumerable<Paragraph> Embodiment { get => this._embodiment; }
        private void SetEmbodiment(IEnumerable<Paragraph> i) { this._embodiment = i; }

        public IEnumerable<Paragraph> SymbolExplanation { get => this._symbolexplanation; }
        private void SetSymbolExplanation(IEnumerable<Paragraph> i) { this._symbolexplanation = i; }

        public IEnumerable<Paragraph> Claims { get => this._claims; }
        private void SetClaims(IEnumerable<Paragraph> i) { this._claims = i; }
        public IEnumerable<Paragraph> Abstract { get => this._abstract; }
        private void SetAbstract(IEnumerable<Paragraph> i) { this._abstract = i; }

    }

    /// <summary>
    /// 文数定義用のパラグラフクラス
    /// </summary>
    public class Paragraph
    {
        private int _num;
        private string _text;
        public Paragraph(int num, string text)
        {
            this.SetNumber(num);
            this.SetText(text);
        }
        public int Number { get => this._num; }
        private void SetNumber(int i)
        {
            this._num = i;
        }
        public string Text { get => this._text; }
        private void SetText(string i)
        {
            this._text = i;
        }
        /// <summary>
        /// Puts the number, formatted by the ToParagraphFormat extension, on a line above the text.
        /// </summary>
        public string FullText
            => this.Number.ToParagraphFormat() + Environment.NewLine + this.Text;

        /// <summary>
        /// 番号の種類（段落番号・請求項番号）
        /// </summary>
        public enum ParagraphType
        {
            PARAGRAPH,
            CLAIM,
        }
    }
}
