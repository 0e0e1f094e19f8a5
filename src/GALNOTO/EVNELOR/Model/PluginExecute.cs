/*
 * Defines the plugin contract, where Execute turns claim data into positions to annotate, and the
 * types it uses: a Symbol holds a name with parsed or raw signs, and a SymbolReference records one
 * found range.
 */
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
        /// <summary>
        /// FindRanges fills this by joining the sign list with ", ", so signs 1 and 2 give "1, 2".
        /// </summary>
        public string Symbols { get; set; }
        public int MinIndex { get; set; }
        /// <summary>
        /// Inclusive: a 3-character match at 10 gives MinIndex 10 and MaxIndex 12.
        /// </summary>
        public int MaxIndex { get; set; }
    }
}
