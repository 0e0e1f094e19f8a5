/*
 * Checks how a claim uses elements written with 前記 against the claims it depends on. The
 * constructor stores the target's TextForZenkiCheck as the later text and the joined dependency
 * texts as the earlier text. Execute runs every element in the shared CheckZenki2Cache lists
 * through ifDependentSentenceIncludeZenki, which skips excluded, absent or already cached
 * elements. It rewrites both texts through replaceAddAnnotation so related forms count as the
 * element, then classifies the occurrence counts in checkZenkiError. The cache lists must be
 * filled before Execute; each element is recorded there against the claim numbers checked.
 */
using EVNELOR.Data;
using GALNOTO.EVNELOR.Model.Action.Claim;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Action.Claim
{
    /// <summary>
    /// 前記付き表現の判定
    /// </summary>
    public class CheckZenki2
    {
        #region private field

        private readonly ClaimItem _targetClaim;
        private readonly IEnumerable<ClaimItem> _dependentClaims; // 従属先リスト
        /// <summary>
        /// _after and _before are the texts checkZenkiError reads; the test hook overwrites them,
        /// replacing the constructor values.
        /// </summary>
        private string _after;
        private string _before;

        #endregion private field

        #region property

        /// <summary>
        /// 従属チェック除外要素リスト。
        /// ここに入れた要素はチェック対象外になる。
        /// </summary>
        public static List<string> UserExclusionElements { get; set; } = new List<string>();

        /// <summary>
        /// 対象請求項
        /// </summary>
        public ClaimItem TargetClaim { get => _targetClaim; }
        /// <summary>
        /// 従属先請求項群
        /// </summary>
        public IEnumerable<ClaimItem> DependentClaims { get => _dependentClaims; }

        #endregion property

        #region private function

        private string getAfter() { return _after; }
        private void setAfter(string value) { _after = value; }
        private string getBefore() { return _before; }
        private void setBefore(string value) { _before = value; }

        #endregion private function

        #region Construct

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckZenki2(ClaimItem targetClaim, IEnumerable<ClaimItem> dependentClaims)
        {
            // A null targetClaim raises ArgumentException whose message is the parameter name.
            _targetClaim = targetClaim ?? throw new ArgumentException(nameof(targetClaim));
            _dependentClaims = dependentClaims;

            setAfter(targetClaim.TextForZenkiCheck);
            // Dependency texts are joined with no separator, in enumeration order, so a match can
            // span the boundary between two claims.
            setBefore(string.Join(string.Empty, dependentClaims.Select(x => x.TextForZenkiCheck).ToArray()));
        }

        #endregion Construct

        #region public function

        /// <summary>
        /// 前記付き表現のチェックを実行します。
        /// </summary>
        /// <returns>チェック結果</returns>
        public CheckResultList Execute()
        {
            var retList = new CheckResultList();
            // Certain elements are checked with showUncertainly false and uncertain ones with
            // true; the flag is passed on to checkZenkiError.
            CheckZenki2Cache.Elements.ForEach(
                e => ifDependentSentenceIncludeZenki(e, ref retList, false)
                );
            //文章中の「的」は省略できる。
            CheckZenki2Cache.ElementsUncertainly.ForEach(
                e => ifDependentSentenceIncludeZenki(e, ref retList, true)
                );

            return retList;
        }

        #endregion public function

        #region private function

        /// <summary>
        /// 単一の要素に対するチェックを行う関数
        /// </summary>
        /// <param name="element"></param>
        /// <param name="retList"></param>
        /// <param name="showUncertainly"></param>
        private void ifDependentSentenceIncludeZenki(string element, ref CheckResultList retList, bool showUncertainly)
        {
            if (string.IsNullOrEmpty(element))
            {
                return;
            }

            //ユーザーが除外に指定した文字列であれば何もしない
            if (UserExclusionElements.Contains(element))
            {
                return;
            }

            //対象請求項に含まれない要素は何もしない
            if (!TargetClaim.TextForZenkiCheck.Contains(element))
            {
                return;
            }

            // 対象請求項とその従属先単位でキャッシュの読出し／書込みを行うこととし、変更チェックも該当部分のみとする。

            var targetNums = new List<int>();
            // The cache key is the dependencies that list the element, plus the target. For
            // example, target 4 with claims 1 and 2 containing the element gives [1, 2, 4]. If no
            // dependency contains it, the list stays empty and the result is neither looked up nor
            // cached.
            if (DependentClaims.Any())
            {
                targetNums = DependentClaims
                    .Where(c => c.ClaimElements.Contains(element))
                    .Select(c => c.ClaimNumber).ToList();
                if (targetNums.Any())
                {
                    targetNums.Add(TargetClaim.ClaimNumber);
                }
            }
            else
            {
                // An independent claim is keyed by its own number alone.
                targetNums.Add(TargetClaim.ClaimNumber);
            }

            // Key order follows DependentClaims order with the target appended, so the same claims
            // in another order form a different key.
            if (targetNums.Any() && CheckZenki2Cache.IsCached(element, targetNums))
            {
                return;
            }

            //チェック対象要素に対して関連する文章の出力
            var relatedElements = getRelatedClaimElements(element);

            // Judging still runs when targetNums is empty; only caching is skipped in that case.
            CheckZenkiResult.ErrorType judgeType = checkZenkiError(
                element
                , relatedElements
                , showUncertainly);

            if (judgeType != CheckZenkiResult.ErrorType.エラーなし)
            {
                // Only real errors are recorded, with the message taken from
                // ConvertToErrorMessage.
                retList.Add(element, CheckZenkiResult.ConvertToErrorMessage(judgeType));
            }

            if (targetNums.Any())
            {
                // Caching happens after judging, whether or not an error was found, so an element
                // is judged once per claim set until CheckZenki2Cache.Clear.
                CheckZenki2Cache.Add(element, targetNums);
            }
        }

        /// <summary>
        /// 関連する要素の取得
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private List<string> getRelatedClaimElements(string element)
        {
            var relatedElements = new List<string>();
            // Related elements are the AllElements entries that match
            // PickupClaimElementsCommon.regex複数の directly followed by the escaped element;
            // Distinct drops repeats.
            var regex複数の = new Regex(PickupClaimElementsCommon.regex複数の + Regex.Escape(element));
            CheckZenki2Cache.AllElements.ForEach(
                e =>
                {
                    if (regex複数の.IsMatch(e))
                    {
                        relatedElements.Add(e);
                    }
                }
            );
            return relatedElements.Distinct().ToList();
        }

        /// <summary>
        /// Test entry point: it overwrites the stored texts, which the instance keeps for later
        /// calls, and judges with no related elements.
        /// </summary>
        public CheckZenkiResult.ErrorType _JudgeType_For_TEST(string element, string input, string inputBefore)
        {
            setAfter(input);
            setBefore(inputBefore);
            return checkZenkiError(element, new List<string>(), false);
        }

        /// <summary>
        /// 従属項内の要素に対する前記記載エラーの有無判定
        /// </summary>
        /// <param name="element"></param>
        /// <param name="relatedElements"></param>
        /// <param name="showUncertainly"></param>
        /// <returns></returns>
        private CheckZenkiResult.ErrorType checkZenkiError(string element, List<string> relatedElements, bool showUncertainly)
        {
            try
            {
                //後段の文章：変換後文章
                string after = replaceAddAnnotation(getAfter(), relatedElements, element);
                //前段の文章：変換後の前段の文章
                string before = replaceAddAnnotation(getBefore(), relatedElements, element);

                string 修飾付前記 = PickupClaimElementsCommon.regex前記;
                string escapeElement = Regex.Escape(element);
                Regex elementRegex = new Regex(escapeElement);//エスケープ要注意
                // In the later text the element is counted twice: written without 前記 (nor 前記…的)
                // and written with 前記; the earlier text uses the strict 前記 pattern.
                Regex 修飾付前記_element_RegEx = new Regex(@"(?<!" + 修飾付前記 + @"的?)" + escapeElement);
                Regex 前記_element_RegEx = new Regex(修飾付前記 + escapeElement);
                // elementMc counts every occurrence in the earlier text, and beforePlusElementMc
                // counts only the 前記 occurrences there.
                MatchCollection elementMc = elementRegex.Matches(before);
                MatchCollection beforePlusElementMc = 前記_element_RegEx.Matches(before);
                MatchCollection afterPlusElementMc = 修飾付前記_element_RegEx.Matches(after);
                MatchCollection afterOnlyMc = 前記_element_RegEx.Matches(after);

                // 前段に対象文章無し
                if (elementMc.Count == 0)
                {
                    if (afterPlusElementMc.Count == 0)
                    {
                        if (afterOnlyMc.Count == 0)
                        {
                            // 後段に文章は無いため、エラーなし
                            return CheckZenkiResult.ErrorType.エラーなし;
                        }
                        return CheckZenkiResult.ErrorType.従属先に記載なし_前記のみ存在_確定;
                    }

                    if (afterPlusElementMc.Count == 1)
                    {
                        if (afterOnlyMc.Count == 0)
                        {
                            return CheckZenkiResult.ErrorType.エラーなし;
                        }
                        if (afterOnlyMc.Count == 1)
                        {
                            // Only the first occurrence of each kind is compared: bare at index 5
                            // and 前記 at 20 passes, and the reverse fails.
                            if (afterPlusElementMc[0].Index < afterOnlyMc[0].Index)
                            {
                                return CheckZenkiResult.ErrorType.エラーなし;
                            }
                            return CheckZenkiResult.ErrorType.従属先に記載なし_前記が前記なしの記載より前にある_確定;
                        }
                        if (afterPlusElementMc[0].Index < afterOnlyMc[0].Index)
                        {
                            return CheckZenkiResult.ErrorType.エラーなし;
                        }
                        return CheckZenkiResult.ErrorType.従属先に記載なし_前記が前記なしの記載より前にある_確定;
                    }

                    // Two or more bare uses with no 前記 suggest a later mention lacks 前記, so this
                    // is reported as the uncertain kind.
                    if (afterOnlyMc.Count == 0)
                    {
                        return CheckZenkiResult.ErrorType.従属先に記載なし_前記がどこにもない_前記の記載漏れ_微レ存;
                    }
                    if (afterOnlyMc.Count == 1)
                    {
                        if (afterPlusElementMc[0].Index < afterOnlyMc[0].Index)
                        {
                            return CheckZenkiResult.ErrorType.従属先に記載なし_前記の記載漏れ_確定;
                        }
                        return CheckZenkiResult.ErrorType.従属先に記載なし_前記が前記なしの記載より前にある_確定;
                    }
                    // With several bare uses, a 前記 that comes after them still leaves a repeated
                    // bare mention reported as missing 前記.
                    if (afterPlusElementMc[0].Index < afterOnlyMc[0].Index)
                    {
                        return CheckZenkiResult.ErrorType.従属先に記載なし_前記の記載漏れ_確定;
                    }
                    return CheckZenkiResult.ErrorType.従属先に記載なし_前記が前記なしの記載より前にある_確定;
                }

                //前段に対象文章あり
                if (beforePlusElementMc.Count >= 1)
                {
                    if (afterPlusElementMc.Count >= 1)
                    {
                        return CheckZenkiResult.ErrorType.従属先に前記付きの記載あり_前記の記載漏れ_確定;
                    }
                    return CheckZenkiResult.ErrorType.エラーなし;
                }

                // The dependencies mention the element only without 前記, so a bare use in the
                // target is reported as the probable kind.
                if (afterPlusElementMc.Count >= 1)
                {
                    return CheckZenkiResult.ErrorType.従属先に前記なしの記載あり_前記の記載漏れ_微レ存;
                }

                // 対象記載が無ければ正常
                return CheckZenkiResult.ErrorType.エラーなし;
            }
            catch (Exception ex)
            {
                // Any failure, such as an invalid pattern, is wrapped with this message and the
                // original exception as its inner exception.
                throw new Exception("前記チェックのチェック処理でエラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// 文章に対して変換を行う。
        /// </summary>
        /// <param name="before">変換する文章</param>
        /// <param name="relatedElements">関連する要素</param>
        /// <param name="elementBase">対象の要素</param>
        /// <returns></returns>
        private string replaceAddAnnotation(string before, List<string> relatedElements, string elementBase)
        {
            var after = before;
            // 複数の前記を、ひとつの前記に置換することで関連を崩す。
            // 別要素間の関係を避ける。
            Regex r = new Regex(PickupClaimElementsCommon.regex前記 + PickupClaimElementsCommon.regex複数の + Regex.Escape(elementBase));
            // An occurrence of 前記, then the regex複数の form, then the element collapses to 前記 plus
            // the element, so it is counted as an ordinary 前記 use.
            after = r.Replace(after, "前記" + elementBase);
            relatedElements.ForEach((elmName) =>
                {
                    // 前記を無視して元の要素で置換する。
                    if (ClaimCheckSupport.IsRequestMakeCache(elmName, null) == true)
                    {
                        // Related names are replaced literally, not as a regex, and only when
                        // IsRequestMakeCache(elmName, null) is true. Because 前記 is added, a bare
                        // related name becomes a 前記 use of the base element.
                        after = after.Replace(elmName, "前記" + elementBase);
                    }
                });
            return after;
        }

        #endregion private function
    }
}
