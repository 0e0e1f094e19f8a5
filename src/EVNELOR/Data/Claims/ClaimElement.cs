/*
 * Holds one determiner and its element noun, with lowercase views for comparison.
 */
using EVNELOR.Action.Claim;
using System;
using System.Linq;

namespace EVNELOR.Data.Claims
{
    /// <summary>
    /// 請求項要素(冠詞+名詞)
    /// </summary>
    public class ClaimElement
    {
        /// <summary>
        /// 出現順番
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 冠詞
        /// </summary>
        public string Determiner { get;set;} = string.Empty;

        /// <summary>
        /// 要素
        /// </summary>
        public string Element { get; set; } = string.Empty;

        public string deteminer { get { return Determiner.ToLower(); } }

        public string element { get { return  Element.ToLower(); } }

        /// <summary>
        /// True when the lowercased determiner exactly equals an entry of ConstTextEn.Determiners.
        /// </summary>
        public bool ContainsZenki { get { return ConstTextEn.Determiners.Any(i => i == deteminer); } }
    }
}
