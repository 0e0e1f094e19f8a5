using System.Collections.Generic;

namespace EVNELOR.Action.Claim
{
    /// <summary>
    /// 前記チェックの補助
    /// </summary>
    public static class ClaimCheckSupport
    {
        /// <summary>
        /// 関連要素（複数の～、第1の～など）を「前記＋要素」に置き換えて扱うかどうか。
        /// cache が渡されたときは、まだ入っていない要素だけを扱い、その要素を cache に加える。
        /// cache が null のときは常に扱う。
        /// </summary>
        public static bool IsRequestMakeCache(string elementName, List<string> cache)
        {
            if (string.IsNullOrEmpty(elementName))
                return false;
            if (cache == null)
                return true;
            if (cache.Contains(elementName))
                return false;
            cache.Add(elementName);
            return true;
        }
    }
}
