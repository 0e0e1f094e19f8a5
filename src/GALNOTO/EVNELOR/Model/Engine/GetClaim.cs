/*
 * Nested shapes for claim data: GetClaimData holds one PatentDescriptionData, which holds the body
 * text and the per-figure component lists.
 */
using System.Collections.Generic;

namespace GALNOTO.EVNELOR.Model.Engine
{
    /// <summary>
    /// エンジンへの「請求項取得」要求とその結果
    /// </summary>
    public class GetClaim
    {
        public class GetClaimData
        {
            /// <summary>
            /// Every member here starts non-null, so an absent section reads as empty rather than
            /// null.
            /// </summary>
            public PatentDescriptionData PatentDescription { get; set; } = new PatentDescriptionData();
        }

        public class PatentDescriptionData
        {
            /// <summary>【発明を実施するための形態】の本文</summary>
            public string DetailedDescription { get; set; } = string.Empty;
            /// <summary>【図面の簡単な説明】の各図と、その構成要素</summary>
            public List<FIGExplanationItem> FIGExplanation { get; set; } = new List<FIGExplanationItem>();
        }

        public class FIGExplanationItem
        {
            public List<Symbol> Component { get; set; } = new List<Symbol>();
        }
    }
}
