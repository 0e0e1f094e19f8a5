/*
 * Checks the numbers of the claims a claim depends on. With no dependency numbers, text that still
 * contains 請求項 is reported as a dependent-form problem. Otherwise getIllegalDependNumber looks for
 * a cited number below 1 or not smaller than the claim's own number, and reports it in full-width
 * digits next to 請求項. Both findings are Critical, and a clean claim gives null.
 */
using EVNELOR.Data;
using EVNELOR.Data.Result;
using EVNELOR.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Action.Claim
{
    /// <summary>
    /// 従属関係の番号チェック
    /// </summary>
    public class CheckDependencyNumber
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckDependencyNumber()
        { }

        /// <summary>
        /// 従属番号チェック
        /// </summary>
        /// <param name="claimText">請求項本文</param>
        /// <param name="claimNumber">請求項番号</param>
        /// <param name="dependClaimNumber">従属請求番号</param>
        /// <returns>処理結果</returns>
        public AlertInfo Execute(string claimText, int claimNumber, List<int> dependClaimNumber)
        {
            if (claimText == null)
            {
                throw new ArgumentNullException(nameof(claimText));
            }
            // 従属請求項番号が0
            if (!dependClaimNumber.Any())
            {
                // An independent claim is flagged only when its text mentions 請求項.
                if (isDependClaimText(claimText))
                {
                    var text = @"請求項";

                    var info = new AlertInfo
                    {
                        Message = DialogTexts.AlertDependClaimNumberDependent,
                        Level = AlertInfo.AlertLevel.Critical
                    };
                    // Only "請求項" is highlighted, as a plain word rather than a regex.
                    info.SetErrorWords(new List<string> { text }, new List<string>(), false, RegexOptions.None);

                    return info;
                }
                return null;
            }
            //　従属先請求項番号が請求項以下
            var zenkaku = getIllegalDependNumber(claimNumber, dependClaimNumber);
            if (zenkaku != null)
            {
                var info = new AlertInfo
                {
                    Message = DialogTexts.AlertDependClaimNumberSmall,
                    Level = AlertInfo.AlertLevel.Critical
                };

                // Both 請求項 and the offending number, converted by ToZenkaku, are highlighted.
                info.SetErrorWords(new List<string> { @"請求項", zenkaku }, new List<string>(), false, RegexOptions.None);

                return info;
            }
            return null;
        }

        /// <summary>
        /// 請求項の指定に従属形式が取られているか？
        /// </summary>
        /// <param name="claim">請求項の本文</param>
        /// <returns>指定している場合<c>true</c>そうでない場合<c>false</c></returns>
        private bool isDependClaimText(string claim)
        {
            // This is a plain substring test, so a mention of 請求項 anywhere in the text counts.
            return claim.Contains(@"請求項");
        }

        /// <summary>
        /// 従属できない形式の請求項
        /// </summary>
        /// <param name="claimNumber">請求項の番号</param>
        /// <param name="dependClaimNumbers">従属先の請求項の番号</param>
        /// <returns></returns>
        private string getIllegalDependNumber(int claimNumber, List<int> dependClaimNumbers)
        {
            // 従属先請求項番号が0以下
            if (dependClaimNumbers.Min() < 1)
                return dependClaimNumbers.Min().ToZenkaku();
            // 従属先請求項番号が同じまたは大きい
            if (dependClaimNumbers.Max() >= claimNumber)
                return dependClaimNumbers.Max().ToZenkaku();
            // 問題なし
            return null;
        }
    }
}
