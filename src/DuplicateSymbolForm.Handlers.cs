/*
 * Adds two handlers to the duplicate symbol window: one opens a rewrite window, the other flags a
 * symbol that is used for more than one name.
 */
using EVNELOR;
using System;
using System.Linq;

public sealed partial class DuplicateSymbolForm
{
    private sealed partial class MenuItemState
    {
        /// <summary>
        /// 右クリックの書き換え項目：ワンクリック書き換え画面を開く
        /// </summary>
        public void OpenRewriteForm( object sender, EventArgs e )
        {
            // Opens a new modeless window with no owner on every call.
            new RewriteForm( SharedState.mainWindow ).Show();
        }
    }

    private sealed partial class DelegateCache
    {
        /// <summary>
        /// 解説中の符号が、明細書全体の符号一覧で別の名称にも使われていれば「解説内で重複」とする
        /// </summary>
        public void MarkDuplicateInExplain( SymbolName sm )
        {
            // True when another entry has the same symbol text but a different name, for example
            // 10 used for both ボルト and ナット. Identical name and symbol pairs do not count.
            sm.IsDuplicativeInExplain = SharedState.results.SymbolList.SNList
                .Any( s => s.SymbolRaw == sm.SymbolRaw && s.Name != sm.Name );
        }
    }
}
