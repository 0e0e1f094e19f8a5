/*
 * Holds one MeCab token as plain properties filled from the node's surface and Feature text, plus
 * flag and mark properties read by the claim element pipeline.
 */
using NMeCab;
using System;

namespace EVNELOR.Action.Claim
{
    public class NodeExt
    {
        public NodeExt()
        {
        }

        /// <summary>
        /// Feature is split on commas and fields 0, 1 and 6 are kept, so it must have at least
        /// seven fields; with fewer, IndexOutOfRangeException is thrown. PickupClaimElements drops
        /// nodes whose Feature is null before calling this.
        /// </summary>
        public NodeExt(MeCabNode node)
        {
            this.Surface = node.Surface;
            this.品詞 = node.Feature.Split(',')[0];
            this.種別 = node.Feature.Split(',')[1];
            this.基本形 = node.Feature.Split(',')[6];
        }
        /// <summary>
        /// マーキング用
        /// </summary>
        public string Mark { get; set; }

        /// <summary>
        /// 任意の文字列(今回はSurface)に対し正規表現でマッチした際、マッチした文字列群が開始した配列のインデックス
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// 前記の記載に一致した場合且つ、上位の請求項にSurfaceが存在する場合はTrue
        /// </summary>
        public bool Contains前記 { get; set; }
        /// <summary>
        /// 一致した前記のテキスト
        /// </summary>
        public string 前記の記載 { get; set; }

        /// <summary>
        /// 設問要素の最初の文字 例えば「全角1桁整数」なら「全」
        /// </summary>
        public string Surface先頭 { get; set; }
        /// <summary>
        /// 設問要素
        /// </summary>
        public string Surface { get; set; }
        /// <summary>
        /// 設問要素の最後の文字 例えば「全角1桁整数」なら「数」
        /// </summary>
        public string Surface末尾 { get; set; }

        public string 品詞 { get; set; }

        public string 種別 { get; set; }

        public string 基本形 { get; set; }


        /// <summary>
        /// 一般名詞の場合
        /// </summary>
        public bool Is一般名詞 { get; set; }

        /// <summary>
        /// 文字列を数値に変換できる場合
        /// </summary>
        public bool Is数値 { get; set; }

        /// <summary>
        /// Joins Surface, 品詞, 種別 and 基本形 with commas; a null property leaves nothing between its
        /// commas.
        /// </summary>
        public override string ToString()
        {
            return Surface + "," + 品詞 + "," + 種別 + "," + 基本形;
        }
    }
}
