/*
 * Lighter variant of the dependency-layout check. A claim matching any of four fixed patterns
 * built around から…までのいずれか, のいずれか一つに and 記載の yields a Warning alert whose error word is the matched
 * pattern string. Otherwise Execute returns null.
 */
using EVNELOR.Data.Result;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace EVNELOR.Action.Claim
{
    /// <summary>
    /// 従属形式チェック処理（簡易版）
    /// </summary>
    public class CheckDependencyFormatLite
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckDependencyFormatLite()
        { }

        /// <summary>
        /// 処理を実行します。
        /// </summary>
        /// <param name="claimText">請求項本文</param>
        public AlertInfo Execute(string claimText)
        {
            var text = getIllegalDependClaim(claimText);
            if (!string.IsNullOrEmpty(text))
            {
                var info = new AlertInfo
                {
                    Message = DialogTexts.AlertDependClaimFormatLite,
                    Level = AlertInfo.AlertLevel.Warning
                };
                var words = new List<string> { text };
                info.SetErrorWords(words, new List<string>(), true, RegexOptions.None);

                return info;
            }
            return null;
        }

        /// <summary>
        /// 不正な形式の従属項を抽出
        /// </summary>
        /// <param name="claimText"></param>
        /// <returns></returns>
        private string getIllegalDependClaim(string claimText)
        {
            // Each pattern is anchored with \A. The first two differ only in whether text may come
            // before the から range; for example, 1から3までのいずれか一項に記載の装置 matches the second with 3 and
            // 一項 as the captured groups.
            var matches = new List<string>()
            {
                @"\A.+(\d+から.+)までのいずれか(.+)に記載の.+",
                @"\A(\d+から.+)までのいずれか(.+)に記載の.+",
                @"\A.+(\d+のいずれか一つに.+)に記載の.+",
                @"\A.+\d+の.+(\d+の.+)のいずれか一つに記載の.+",
            };
            // Each string is compiled on every call, and the first one that matches is returned
            // unchanged.
            foreach (var m in matches)
            {
                var reg = new Regex(m);
                if (reg.IsMatch(claimText))
                {
                    return m;
                }
            }
            return string.Empty;
        }
    }
}
