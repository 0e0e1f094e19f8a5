/*
 * Adds a per-element step to the English claim check that records an element's error in the shared
 * result list.
 */
using EVNELOR.Data;
using EVNELOR.Data.Claims;
using GALNOTO.EVNELOR.Model.Action.Claim;
using System.Collections.Generic;

namespace EVNELOR.Action.Claim
{
    public partial class CheckZenki2En
    {
        /// <summary>
        /// 要素ひとつについて "said" の記載を判定し、誤りがあれば結果に加える（CheckZenki2 と同じ流れ）。
        /// </summary>
        private void ifDependentSentenceIncludeZenki(string element, ref CheckResultList ret, ClaimItemEn target, List<ClaimItemEn> dependents)
        {
            // Null or empty elements are skipped.
            if (string.IsNullOrEmpty(element))
            {
                return;
            }

            //ユーザーが除外に指定した文字列であれば何もしない
            if (UserExclusionElements.Contains(element))
            {
                return;
            }

            // JudgeType looks at the element, the target claim and the dependents list. Only a
            // result other than エラーなし is recorded, using the message from ConvertToErrorMessage.
            CheckZenkiResult.ErrorType judgeType = JudgeType(element, target, dependents);
            if (judgeType != CheckZenkiResult.ErrorType.エラーなし)
            {
                ret.Add(element, CheckZenkiResult.ConvertToErrorMessage(judgeType));
            }
        }
    }
}
