/*
 * Builds, for each claim, every chain of dependent claims that leads to it, written as
 * comma-joined claim numbers starting at an independent claim. Execute first adds up the chain
 * counts claim by claim and uses GetSequenceNew if the total stays within 10000, otherwise
 * GetSequence. Both recurse through dependencies without caching and also write ClaimSequences
 * onto every claim they visit. Dependency numbers are 1-based and become array positions through d
 * - 1, so the claim numbered n must sit at index n - 1.
 */
using System.Linq;

namespace EVNELOR.Action
{
    /// <summary>
    /// 請求項の系列を生成するクラス
    /// </summary>
    public class ClaimSeqenceGenerator
    {
        /// <summary>
        /// 請求項のフィールド
        /// </summary>
        EVNELOR.Data.ClaimItem[] _claims;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="claims">請求項の配列</param>
        public ClaimSeqenceGenerator(EVNELOR.Data.ClaimItem[] claims)
        {
            _claims = claims;
        }

        /// <summary>
        /// 請求項の系列を生成する
        /// </summary>
        public EVNELOR.Data.ClaimItem[] Execute()
        {
            int claimCount = _claims.Count();

            // 系列数が閾値以下に収まる場合と超える場合とで処理を分岐
            int actNumber = GetSequenceNumber();

            // actNumber equals claimCount only when GetSequenceNumber never crosses the threshold,
            // because an early return gives an index below claimCount; this branch therefore means
            // the total chain count is at most 10000.
            if (claimCount <= actNumber)
            {
                // 請求項の系列を生成し、請求項に格納する
                for (int i = 0; i < claimCount; i++)
                {
                    _claims[i].ClaimSequences = GetSequenceNew(i);
                }
            }
            else
            {
                for (int i = 0; i < claimCount; i++)
                {
                    _claims[i].ClaimSequences = GetSequence(i);
                }
            }

            return _claims;
        }

        /// <summary>
        /// メモリが圧迫する前のシーケンス数を返却
        /// </summary>
        /// <returns></returns>
        int GetSequenceNumber()
        {
            var claimCount = _claims.Count();
            var totalSequCount = 0;
            const int THRESHOLD = 10000;

            // Example: claim 1 independent, claim 2 depending on 1, and claim 3 on 1 and 2 give
            // counts 1, 1 and 2, a total of 4, so the loop completes and claimCount is returned.
            for (int i = 0; i < claimCount; i += 1)
            {
                totalSequCount += GetSequenceCount(i);

                if (totalSequCount > THRESHOLD)
                {
                    return i;
                }
            }

            return claimCount;
        }

        /// <summary>
        /// 引数の請求項が持つ系列数を返却
        /// </summary>
        /// <returns></returns>
        int GetSequenceCount(int index)
        {
            var claim = _claims[index];

            // Matches the result of GetSequence: a claim with no dependencies counts as one chain,
            // and otherwise the counts of all claims it depends on are summed. A cycle among
            // dependencies recurses until the stack overflows.
            if (claim.DependClaimNumbers.Any() == false)
            {
                //自分自身
                return 1;
            }

            var sum = 0;

            claim.DependClaimNumbers.ForEach(d => sum += GetSequenceCount(d - 1));
            return sum;
        }

        /// <summary>
        /// 引数に渡された請求項の番号に対する系列を返却する
        /// </summary>
        /// <param name="index">請求項の番号</param>
        /// <returns></returns>
        private EVNELOR.Data.Claims.ClaimSequences GetSequence(int index)
        {
            EVNELOR.Data.Claims.ClaimSequences list = new Data.Claims.ClaimSequences();
            var claim = _claims[index];

            if (claim.DependClaimNumbers.Any() == false)// 引用している請求項がない場合
            {
                // 自分の請求項の番号をリストへ格納する
                list.Add(claim.ClaimNumber.ToString());
            }
            else
            {
                claim.DependClaimNumbers.ForEach(d =>
                {
                    // 依存先の請求項の系列を取得
                    var sequence = GetSequence(d - 1);

                    // 請求項の系列に、追加していく
                    foreach (var s in sequence)
                    {
                        // With claim 3 depending on 1 and 2, and claim 2 on 1, claim 3 gets "1,3"
                        // from claim 1 and "1,2,3" from claim 2.
                        list.Add(string.Format(@"{0},{1}", s, claim.ClaimNumber));
                    }
                });
            }

            claim.ClaimSequences = list;
            return list;
        }

        private EVNELOR.Data.Claims.ClaimSequences GetSequenceNew(int index)
        {
            var claim = _claims[index];
            var newIndex = index + 1;

            // Unlike GetSequence, independence is read from _DependType, and the number written is
            // the position index + 1 rather than ClaimNumber.
            if (claim._DependType == Data.Claims.DependType.Independent)
            {
                // 自分の請求項の番号をリストへ格納する
                var Sequences = new Data.Claims.ClaimSequences(
                    new System.Collections.Generic.List<string>() { newIndex.ToString() });
                claim.ClaimSequences = Sequences;

                return Sequences;
            }

            var list = new Data.Claims.ClaimSequences();

            claim.DependClaimNumbers.ForEach(d =>
            {
                list.AddRange(GetSequenceNew(d - 1).Select(s => string.Format(@"{0},{1}", s, newIndex)));
            });

            claim.ClaimSequences = list;
            return list;
        }

    }
}
