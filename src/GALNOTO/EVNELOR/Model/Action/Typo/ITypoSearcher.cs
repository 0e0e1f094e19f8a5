/*
 * Declares one call that runs the search and returns the found items.
 */
using System.Collections.Generic;

namespace GALNOTO.EVNELOR.Model.Action.Typo {
    /// <summary>
    /// 設定を使わない誤記検索（対象テキストはコンストラクタで渡す）
    /// </summary>
    public interface ITypoSearcher {
        List<global::EVNELOR.VariousItem> Search();
    }
}
