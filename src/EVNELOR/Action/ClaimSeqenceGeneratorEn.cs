/*
 * Builds the dependency chains of English claims, finding claims by claim number through
 * GetClaimItem. Unlike ClaimSeqenceGenerator it does not recurse: each dependent claim copies the
 * ClaimSequences already stored on the claims it depends on. Those claims must therefore be
 * handled earlier in the collection's enumeration order. The collection from the latest Execute
 * call stays in a field.
 */
using System.Linq;

namespace EVNELOR.Action
{
    /// <summary>
    /// 請求項の系列を生成するクラス
    /// </summary>
    public class ClaimSeqenceGeneratorEn
    {
        /// <summary>
        /// 請求項のフィールド
        /// </summary>
        EVNELOR.Data.Claims.ClaimCollectionEn<EVNELOR.Data.Claims.ClaimItemEn> _claims;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClaimSeqenceGeneratorEn()
        {
        }

        /// <summary>
        /// 請求項の系列を生成する
        /// </summary>
        public EVNELOR.Data.Claims.ClaimCollectionEn<EVNELOR.Data.Claims.ClaimItemEn> Execute(
            EVNELOR.Data.Claims.ClaimCollectionEn<EVNELOR.Data.Claims.ClaimItemEn> claims)
        {
            // An empty collection is returned unchanged, before Max is used on it below.
            if (claims.Any() == false) return claims;

            _claims = claims;

            var maxClaim = _claims.Select(p => p.ClaimNumber).Max();

            int actNumber = GetSequenceNumber();

            // 請求項IDが同じでなければ（請求項が実質詰まっていなければ）
            if (maxClaim > actNumber)
            {
                // maxClaim exceeds actNumber only when GetSequenceNumber returned early at the
                // threshold, so this branch runs when the chain count passes 10000.
                foreach (var claim in _claims)
                {
                    claim.ClaimSequences = GetSequence(claim);
                }
            }
            else
            {
                foreach (var claim in _claims)
                {
                    claim.ClaimSequences = GetSequenceNew(claim);
                }
            }

            return _claims;
        }

        /// <summary>
        /// 請求項の番号に対する系列を返却する
        /// </summary>
        /// <param name="claim">請求項</param>
        /// <returns></returns>
        private EVNELOR.Data.Claims.ClaimSequences GetSequence(
            EVNELOR.Data.Claims.ClaimItemEn claim)
        {
            var list = new Data.Claims.ClaimSequences();
            
            if (claim._DependType == Data.Claims.DependType.Independent)// 引用していない
            {
                // 自分の請求項の番号をリストへ格納する
                list.Add(claim.ClaimNumber.ToString());
            }
            else
            {
                claim.DependClaimNumbers.ForEach(d =>
                {
                    // 依存先の請求項の系列を取得
                    var sequence = _claims.GetClaimItem(d).ClaimSequences;

                    // 請求項の系列に、追加していく
                    sequence.ToList().ForEach(s => list.Add(string.Format("{0},{1}", s, claim.ClaimNumber)));
                });
            }

            return list;
        }

        EVNELOR.Data.Claims.ClaimSequences GetSequenceNew(EVNELOR.Data.Claims.ClaimItemEn claim)
        {
            var list = new Data.Claims.ClaimSequences();

            if (claim._DependType == Data.Claims.DependType.Independent)
            {
                // 自分の請求項の番号をリストへ格納する
                list.Add(claim.ClaimNumber.ToString());
                return list;
            }

            // Produces the same chains as GetSequence: this claim's number is appended to each
            // chain of each referenced claim, taken in DependClaimNumbers order.
            foreach (var clm in claim.DependClaimNumbers
                .Select(d => _claims.GetClaimItem(d))
                .Select(c => c.ClaimSequences))
            {
                foreach (var seq in clm)
                {
                    list.Add(string.Format(@"{0},{1}", seq, claim.ClaimNumber));
                }
            }

            return list;
        }

        /// <summary>
        /// シーケンスの作成をメモリ使用量によって制御する場合の処理
        /// </summary>
        /// <returns></returns>
        int GetSequenceNumber()
        {
            var claimCount = _claims.Select(p => p.ClaimNumber).Max();
            var totalSequCount = 0;
            const int THRESHOLD = 10000;

            // Claim numbers 1 to maxClaim - 1 are summed, and maxClaim itself is not counted.
            // Example: with maxClaim 3, only claims 1 and 2 are counted, and if their total stays
            // within 10000 the method returns 3.
            for (int i = 1; i < claimCount; i += 1)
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
            var claim = _claims.GetClaimItem(index);
            // A claim number with no item counts as zero chains, so gaps in the numbering add
            // nothing.
            if (claim == null) return 0;

            // An empty DependClaimNumbers counts as one chain; this test differs from the
            // _DependType test used when the chains are built.
            if (claim.DependClaimNumbers.Any() == false)
            {
                //自分自身
                return 1;
            }

            var sum = 0;

            claim.DependClaimNumbers.ForEach(d => sum += GetSequenceCount(d));
            return sum;
        }
    }
}
