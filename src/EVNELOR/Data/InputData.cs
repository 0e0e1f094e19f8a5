/*
 * Holds an input text and cleans it step by step, each step replacing Text with a new string. The
 * constructor always strips the escape-sequence and embedded-image patterns. DeleteComments then
 * removes the kinds of comments its flags select. The two TrimAutomatically methods hand the text
 * to InputDataPreProcess when it shows the matching layout.
 */
using EVNELOR.FormMainSupport;
using System;
using System.Text.RegularExpressions;

namespace EVNELOR.Data
{
    public class InputData
    {
        private string _rawData;
        public string Text { get => this._rawData; }
        private void SetText(string i)
        {
            this._rawData = i;
        }



        /// <summary>
        /// 入力時の対策用。
        /// </summary>
        public InputData(string input)
        {
            string t = input;
            t = new Regex(ConstText.RegyUnsignedEscapeSequence).Replace(t, string.Empty);// 「¥u001c」はUnicode転換すると０だから削除対象
            t = new Regex(ConstText.RegyUnsignedPNG).Replace(t, string.Empty);//               【図０１】を埋め込んでいるんだから消さないとだめだ
            this.SetText(t);
        }
        /// <summary>
        /// コメントの削除
        /// </summary>
        public void DeleteComments(
            bool enableComment,
            bool deleteAboveDescriptionTitle,
            bool enableCommentAfteDoubleSlash,
            bool enableCommentAfterParagraphNumber)
        {
            // The enabled removals run in this fixed order, each on the result of the one before,
            // so a later pattern only sees text the earlier ones left.
            if (enableComment)
            {
                this.FlatComment();
            }
            if (deleteAboveDescriptionTitle)
            {
                this.FlatTextUpToDropTitle();
            }
            if (enableCommentAfteDoubleSlash)
            {
                this.FlatAfterCommentInSameLine();
            }
            if (enableCommentAfterParagraphNumber)
            {
                CommentTreatmentAfterParagraphNumber();
            }
        }
        /// <summary>
        /// 段落数が「【０４３７】?【００５５】 」 →　「【０４３７】【００５５】 」 「?」が入っている場合は削除する
        /// </summary>
        private void CommentTreatmentAfterParagraphNumber()
        {
            var b = Environment.NewLine;
            // The pattern is a format string: {0} is filled with 4 and {1} with the line break.
            var s = new Regex(string.Format(ConstText.CommentTreatmentAfterParagraphNumber, 4, b));
            this.SetText(s.Replace(this.Text, string.Empty));
        }
        private void FlatAfterCommentInSameLine()
        {
            var b = Environment.NewLine;
            // The pattern is matched together with the line break that follows, so removing a
            // comment also removes its line end.
            var s = new Regex(ConstText.CommentTreatmentAfterDoubleSlash + b);
            this.SetText(s.Replace(this.Text, string.Empty));
        }

        private void FlatComment()
        {
            // Line-head comments go first with Multiline, so any ^ or $ applies per line;
            // bracketed comments follow with Singleline, so . also matches line breaks and they
            // may span lines.
            var r1 = new Regex(ConstText.CommentLineHead, RegexOptions.Multiline);
            this.SetText(r1.Replace(this.Text, string.Empty));

            var r2 = new Regex(ConstText.CommentSquareBracket, RegexOptions.Singleline);
            this.SetText(r2.Replace(this.Text, string.Empty));
        }
        /// <summary>
        /// 書類名の前にある余計なものを削除
        /// </summary>
        private void FlatTextUpToDropTitle()
        {
            var trgt = new Regex(ConstText.BeginningSpace, RegexOptions.Singleline);
            if (trgt.IsMatch(this.Text))
            {
                this.SetText(trgt.Replace(this.Text, string.Empty));
            }
        }
        /// <summary>
        /// 図面が挿入されていたり、アブストラクトが上部にあるそんな場合に自動でトリムする
        /// </summary>
        public void TrimAutomaticallyForPDF()
        {

            var regexFrom2020 = new Regex(ConstText.DocumentHeadSqureBlacketForJPlatPat);
            var regexOther = new Regex(ConstText.DocumentHeadSqureBlacketForOtherPdf);
            // Either head pattern triggers the same PDF preprocessing; otherwise the text stays as
            // it is.
            if (regexFrom2020.IsMatch(this.Text) || regexOther.IsMatch(this.Text))
            {
                this.SetText(new InputDataPreProcess(this.Text).ExecuteForPDF());
            }
        }
        /// <summary>
        /// jplatpat固有の改行レスポンス対策
        /// </summary>
        public void TrimAutomaticallyForJPlatPat()
        {
            if (this.Text.Contains(ConstText.ForJPlatPatTriming))
            {
                // Any exception from the preprocessing is swallowed, and Text keeps its earlier
                // value.
                try
                {
                    this.SetText(new InputDataPreProcess(this.Text).ExecuteForJPlatPat());
                }
                catch { }
            }
        }
    }
}
