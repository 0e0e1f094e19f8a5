/*
 * Flags a claim whose dependency wording matches one of a fixed set of citation layouts and
 * reports it as a Critical alert. Execute asks getIllegalDependClaim for the first pattern that
 * matches. A non-empty result becomes an AlertInfo whose error word is that pattern's source
 * string, not the claim text. An empty result gives null.
 */
using EVNELOR.Data.Result;
using System.Collections.Generic;
using System.Text.RegularExpressions;
namespace EVNELOR.Action.Claim
{
    /// <summary>
    /// 従属形式チェック処理
    /// </summary>
    public class CheckDependencyFormat
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckDependencyFormat()
        { }

        /// <summary>
        /// 従属形式チェック
        /// </summary>
        /// <param name="claimText">請求項本文</param>
        /// <returns>チェック結果</returns>
        public AlertInfo Execute(string claimText)
        {
            // An empty string here means either that no layout matched or that the claim matched
            // DialogTexts.ApplicationYear and was skipped.
            var text = getIllegalDependClaim(claimText);
            if (!string.IsNullOrEmpty(text))
            {
                var info = new AlertInfo
                {
                    Message = DialogTexts.AlertDependClaimFormat,
                    Level = AlertInfo.AlertLevel.Critical
                };
                var words = new List<string> { text };
                info.SetErrorWords(words, new List<string>(), true, RegexOptions.None);

                return info;
            }
            return null;
        }
        /// <summary>
        /// 不正な形式の従属項を抽出
        /// 請求項2について
        /// 本願開示の第三の実施態様であって請求項1の情報処理装置に記載の制御を行う制御方法
        /// </summary>
        /// <param name="claimText"></param>
        /// <returns></returns>
        private string getIllegalDependClaim(string claimText)
        {
            // A claim matching DialogTexts.ApplicationYear is exempt: the method returns empty
            // before any layout pattern is tried.
            var yearMatch = new Regex(DialogTexts.ApplicationYear);
            if (yearMatch.IsMatch(claimText))
                return string.Empty;

            // Every pattern below ends with this shared tail: a ; or 。 boundary (or $), followed
            // by .+.
            var sentenceEnd = @"(;|。|$).+";

            // Matches one number such as 請求項1, or two numbers joined by 、 or 及 such as 請求項1及2; the
            // 請求項 prefix is optional.
            var claimNumbers = @"(?:請求項)?((\d+)|(\d+)[、及](\d+))";

            var citation = @"(?:(に|のいずれか|のいずれか一つ)(に)?(記載の)?)";
            var claimPair = @"(?:請求項)?((\d+)[、から](\d+))";

            var rangeStart = @"(?:請求項)?((\d+)(から|乃至))";
            var optionalNo = @"(の)?";
            var anyText = @"(.+)";
            var pairTail = @"(.+?)";
            var claimSpan = @"(項.+項)";


            var lazyText = @"(.+?)";
            var pairClause = optionalNo + anyText + claimPair + optionalNo + pairTail;

            var matches = new List<Regex>();

            // 請求項\d+に記載の
            matches.Add(new Regex(@"\A" + optionalNo + claimNumbers + citation + optionalNo + sentenceEnd));
            // Pair form such as 1から3に記載の; the (?!\d) lookahead stops the match from ending partway
            // through a longer number.
            matches.Add(new Regex(@"\A" + optionalNo + claimPair + citation + optionalNo + @"(?!\d)" + sentenceEnd));
            matches.Add(new Regex(@"\A" + optionalNo + claimNumbers + citation + optionalNo + anyText + claimNumbers + citation + optionalNo + @"(?:請求項)?(\d+)(,?(及|または|又は)(請求項)?((\d+)(の| )))+" + sentenceEnd));

            // This pattern and the next differ only in the order of claimSpan and rangeStart
            // before the final pairClause.
            matches.Add(new Regex(@"\A" + pairClause + anyText + claimNumbers + pairClause + lazyText + claimNumbers + rangeStart + claimSpan + pairClause + sentenceEnd));
            matches.Add(new Regex(@"\A" + pairClause + anyText + claimNumbers + pairClause + lazyText + claimNumbers + claimSpan + rangeStart + pairClause + sentenceEnd));
            matches.Add(new Regex(@"\A" + optionalNo + claimPair + citation + optionalNo + claimNumbers + claimSpan + anyText + claimNumbers + @"(?!\d)" + optionalNo + sentenceEnd));

            
            // Patterns are tried in list order and the first hit wins, so its source string is
            // what the alert shows.
            foreach (var reg in matches)
            {
                if (reg.IsMatch(claimText))
                {
                    return reg.ToString();
                }
            }
            return string.Empty;
        }
    }
}
