/*
 * Checks that the category term in a claim, a run ending in 装置, システム, 方法, プログラム, 媒体, 用紙 or カード, is
 * directly preceded by the description's invention name. Execute turns a mismatch into an Error
 * alert that quotes the found term and highlights both the term and the name. An empty result,
 * including a claim with no such term, gives null.
 */
using EVNELOR.Data.Result;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace EVNELOR.Action.Claim
{
    /// <summary>
    /// 前文要件チェック
    /// </summary>
    public class CheckPreamble
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckPreamble()
        { }
        /// <summary>
        /// 前文要件の発明の名称が合うか判定するメソッドを呼び出します。
        /// </summary>
        /// <param name="claimText">請求項本文</param>
        /// <param name="name">明細書の発明の名称</param>
        /// <returns>チェック結果</returns>
        public AlertInfo Execute(string claimText, string name)
        {
            var text = isMatchInventionName(claimText, name);
            if (!string.IsNullOrEmpty(text))
            {
                var info = new AlertInfo
                {
                    Message = "「" + text + "」" + DialogTexts.AlertHeadingSyntax,
                    Level = AlertInfo.AlertLevel.Error
                };
                var words = new List<string> { text, name };
                info.SetErrorWords(words, new List<string>(), true, RegexOptions.None);

                return info;
            }
            return null;
        }

        /// <summary>
        /// 前文要件の発明の名称が合うか判定
        /// </summary>
        /// <param name="claim">請求項本文</param>
        /// <param name="name">明細書の発明の名称</param>
        /// <returns>処理結果</returns>
        private string isMatchInventionName(string claim, string name)
        {
            // [^ ]+ is greedy and stops only at a half-width space, so the first match runs from
            // the first non-space character to the last category word before the next space; for
            // 請求項1に記載の制御装置 the whole string is returned.
            var headRegex = new Regex(@"([^ ]+装置|[^ ]+システム|[^ ]+方法|[^ ]+プログラム|[^ ]+媒体|[^ ]+用紙|[^ ]+カード)");
            if (headRegex.IsMatch(claim))
            {
                // The description name is escaped, so regex characters in it match literally.
                var regex = new Regex(Regex.Escape(name) + @"([^ ]+装置|[^ ]+システム|[^ ]+方法|[^ ]+プログラム|[^ ]+媒体|[^ ]+用紙|[^ ]+カード)");
                // The name only has to precede some category term anywhere in the claim, not
                // necessarily the one found by headRegex.
                if (regex.IsMatch(claim))
                {
                    return string.Empty;
                }
                // Only the first head match is reported, even if the claim contains several.
                return headRegex.Match(claim).Value;
            }
            return string.Empty;
        }
    }
}
