/*
 * English-text counterpart of the 前記 check, working on ClaimItemEn elements and their ordered
 * occurrence lists. Execute hands every element of the target claim, together with one shared
 * CheckResultList, to ifDependentSentenceIncludeZenki. JudgeType classifies a single element by
 * comparing where it appears in the target with the EnConst.Q_WORD determiner against where it
 * appears without it, and by whether any dependency lists it. It returns the same
 * CheckZenkiResult.ErrorType kinds as CheckZenki2.
 */
using EVNELOR.Data;
using EVNELOR.Data.Claims;
using GALNOTO.EVNELOR.Model.Action.Claim;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVNELOR.Action.Claim
{
    public partial class CheckZenki2En
    {
        public CheckZenki2En()
        { }

        /// <summary>
        /// 従属チェック除外要素リスト。
        /// ここに入れた要素はチェック対象外になる。
        /// </summary>
        public static List<string> UserExclusionElements { get; set; } = new List<string>();

        /// <summary>
        /// 処理を実行します。
        /// </summary>
        /// <param name="targetClaim"></param>
        /// <param name="dependentClaims"></param>
        /// <returns></returns>
        public CheckResultList Execute(ClaimItemEn targetClaim, List<ClaimItemEn> dependentClaims)
        {
            var ret = new CheckResultList();
            targetClaim.ClaimElements.ForEach(
                e =>
                {
                    ifDependentSentenceIncludeZenki(e, ref ret, targetClaim, dependentClaims);
                }
                );
            return ret;
        }

        private CheckZenkiResult.ErrorType JudgeType(string element, ClaimItemEn target, List<ClaimItemEn> dependents)
        {
            try
            {
                // Presence in a dependency is tested through ClaimElements here and through
                // ClaimElementOrderList in the next condition.
                bool exist対象 = dependents.Any(x => x.ClaimElements.Contains(element));

                var elementOrders = target.ClaimElementOrderList;
                var containMe = elementOrders.Where(x => x.Element == element).ToList();

                // containMe is split by determiner: occurrences written with Q_WORD ("said") and
                // bare occurrences.
                var containMe_word = containMe.Where(x => x.deteminer == EnConst.Q_WORD).ToList();
                var containMe_element = containMe.Where(x => x.deteminer != EnConst.Q_WORD).ToList();

                // An element that no dependency lists and that is never written with the
                // determiner passes at once, whatever its bare count.
                if (!dependents.Any(x => x.ClaimElementOrderList.Any(
                                            y => y.Element == element /* my対象要素を含んでいるかどうか */
                                         ))
                    && containMe_word.Count == 0)
                {
                    // 前記が見つからないのはOK
                    return CheckZenkiResult.ErrorType.エラーなし;
                }

                if (!exist対象)
                {
                    // 今の要素は「従属先に見つからない」
                    // 前記の数なしが原因か、前記付きが原因か。
                    if (containMe_element.Count == 1 && containMe_word.Count == 0)
                    {
                        return CheckZenkiResult.ErrorType.エラーなし;
                    }
                    else if (containMe_element.Count == 0 && containMe_word.Count >= 1)
                    {
                        return CheckZenkiResult.ErrorType.従属先に記載なし_前記のみ存在_確定;
                    }
                    else if (containMe_element.Count >= 2 && containMe_word.Count == 0)
                    {
                        return CheckZenkiResult.ErrorType.従属先に記載なし_前記がどこにもない_前記の記載漏れ_微レ存;
                    }
                    else if (containMe_element.Count >= 1 && containMe_word.Count >= 1)
                    {
                        if (containMe_element.Count == 1 && containMe_element[0].Index < containMe_word[0].Index)
                        {
                            return CheckZenkiResult.ErrorType.エラーなし;
                        }
                        else if (containMe_word[0].Index < containMe_element[0].Index)
                        {
                            return CheckZenkiResult.ErrorType.従属先に記載なし_前記が前記なしの記載より前にある_確定;
                        }
                        else
                        {
                            return CheckZenkiResult.ErrorType.従属先に記載なし_前記の記載漏れ_確定;
                        }
                    }
                }
                else
                {
                    // 従属先に見つかる
                    if (containMe_element.Count != 0)
                    {
                        return CheckZenkiResult.ErrorType.従属先に記載なし_前記がどこにもない_前記の記載漏れ_微レ存;
                    }
                }
                return CheckZenkiResult.ErrorType.エラーなし;
            }
            catch (Exception ex)
            {
                // Any failure is wrapped with this message and the original exception as its inner
                // exception.
                throw new Exception("前記チェックのチェック処理でエラーが発生しました。", ex);
            }
        }
    }
}
