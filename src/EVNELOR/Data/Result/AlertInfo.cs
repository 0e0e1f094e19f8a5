/*
 * Holds one alert: where it was found, its severity, a message, and the words that raise it or are
 * exempt from it, plus a flag and options telling whether those words are regular expressions. The
 * two lists and both regex settings have private setters, so from outside they change only
 * together through SetErrorWords.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace EVNELOR.Data.Result
{
    /// <summary>
    /// アラート情報のまとめた構造体
    /// </summary>
    public class AlertInfo
    {
        public ErrorPlace Place { get; set; }
        public AlertLevel Level { get; set; }
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// Always a list, never null, until SetErrorWords replaces it with whatever it is given.
        /// </summary>
        public List<string> ErrorWords { get => this._errorWords; }
        private void SetErrorWordList(List<string> i)
        {
            this._errorWords = i;
        }
        private List<string> _errorWords = new List<string>();

        public List<string> ExceptWords { get => this._exceptWords; }
        private void SetExceptWords(List<string> i)
        {
            this._exceptWords = i;
        }

        private List<string> _exceptWords = new List<string>();
        public bool IsErrorWordsRegex { get => this._isErrorwordsRegex; }
        private void SetIsErrorWordsRegex(bool i)
        {
            this._isErrorwordsRegex = i;
        }

        private bool _isErrorwordsRegex = false;
        public RegexOptions RegexOptions { get => this._regexOptions; }
        private void SetRegexOptions(RegexOptions i)
        {
            this._regexOptions = i;
        }

        /// <summary>
        /// Until SetErrorWords runs, words count as literal text and no regex options apply.
        /// </summary>
        private RegexOptions _regexOptions = RegexOptions.None;
        /// <summary>
        /// エラーワードを定配列として引数にとって、リストに詰め込むメソッド
        /// </summary>
        /// <param name="words">エラー表示対象の語句を設定する</param>
        /// <param name="exceptWords">エラーを無視する語句を設定する</param>
        /// <param name="isRegex">正規表現が有効かどうか。trueで正規表現とみなす</param>
        /// <param name="regexOptions">正規表現のオプション</param>
        public void SetErrorWords(List<string> words, List<string> exceptWords, bool isRegex = false, RegexOptions regexOptions = RegexOptions.None)
        {
            // The lists are stored by reference, so later changes the caller makes to them show up
            // here, and a null argument makes the matching property null.
            this.SetErrorWordList(words);
            this.SetExceptWords(exceptWords);
            // With only two arguments, the defaults reset the flag to false and the options to
            // None, even if they were set before.
            this.SetIsErrorWordsRegex(isRegex);
            this.SetRegexOptions(regexOptions);
        }
        public enum AlertLevel
        {
            /// <summary>
            /// None is the value of Level when it has not been set.
            /// </summary>
            None,
            Notice,
            Warning,
            Error,
            Critical
        }
        public enum ErrorPlace
        {
            /// <summary>
            /// The first member is the default value of an unset Place.
            /// </summary>
            None2,
            Claim,
            Description,
            Abstract
        }
    }
}
