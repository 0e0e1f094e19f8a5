/*
 * Warns when a dependent claim's name does not contain the name of every claim it cites. Each
 * number in DependClaimNumbers is looked up in the collection. A missing claim, or a cited name
 * that is not a substring of this claim's name, marks the claim with ContainsCategoryError and
 * returns a Warning alert highlighting the name. Otherwise the result is null.
 */
using EVNELOR.Data;
using EVNELOR.Data.Result;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Action.Claim
{
    /// <summary>
    /// 請求項カテゴリチェック
    /// </summary>
    public class ClaimCategoryCheck
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClaimCategoryCheck()
        { }

        /// <summary>
        /// 処理を実行します。
        /// </summary>
        /// <param name="claim">請求項情報</param>
        /// <param name="claims">全体の請求項</param>
        public AlertInfo Execute(ClaimItem claim, ClaimCollection claims)
        {
            var name = claim.Name;
            // 自分が参照先の請求項のタイプを含んでいるかどうか
            if (claim.DependClaimNumbers.Select(x => claims.GetClaimItem(x)).Any(x => x == null || !name.Contains(x.Name)))
            {
                // The flag is set on the claim object itself, so it outlasts this alert; this
                // method only ever sets it to true.
                claim.ContainsCategoryError = true;

                var info = new AlertInfo
                {
                    Message = DialogTexts.AlertDependClaimCategory,
                    Level = AlertInfo.AlertLevel.Warning
                };
                info.SetErrorWords(new List<string> { name }, new List<string>(), false, RegexOptions.None);

                return info;
            }
            return null;
        }
    }
}
