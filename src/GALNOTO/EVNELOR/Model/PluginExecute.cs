using System.Collections.Generic;
using GALNOTO.EVNELOR.Model.DTO;
using GALNOTO.EVNELOR.Model.Engine;

namespace GALNOTO.EVNELOR.Model
{
    /// <summary>
    /// プラグインの基底。ホストは明細書のデータを渡して、注記する位置を受け取る
    /// </summary>
    public abstract class PluginExecute
    {
        public abstract IEnumerable<Position> Execute(GetClaim.GetClaimData data);
    }

    /// <summary>
    /// 構成要素の名称と符号 (図面の説明の一項目)
    /// </summary>
    public class Symbol
    {
        public string Name { get; set; }
        /// <summary>符号 (分けて読めたもの)。null なら SymbolRaw を使う</summary>
        public List<string> Symbols { get; set; }
        /// <summary>書かれたままの符号</summary>
        public string SymbolRaw { get; set; }
    }

    /// <summary>
    /// 本文中で名称が現れた範囲 (MaxIndex は範囲の最後の文字)
    /// </summary>
    public class SymbolReference
    {
        public string Name { get; set; }
        public string Symbols { get; set; }
        public int MinIndex { get; set; }
        public int MaxIndex { get; set; }
    }
}

namespace GALNOTO.EVNELOR.Model.DTO
{
    /// <summary>
    /// 注記する位置: 名称、符号、開始位置、終了位置 (終了位置の文字を含む)
    /// </summary>
    public class Position
    {
        public Position(string name, string symbols, int start, int endInclusive)
        {
            Name = name;
            Symbols = symbols;
            Start = start;
            EndInclusive = endInclusive;
        }

        public string Name { get; }
        public string Symbols { get; }
        public int Start { get; }
        public int EndInclusive { get; }
    }
}

namespace GALNOTO.EVNELOR.Model.Engine
{
    /// <summary>
    /// エンジンへの「請求項取得」要求とその結果
    /// </summary>
    public class GetClaim
    {
        public class GetClaimData
        {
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
