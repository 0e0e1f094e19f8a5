/*
 * Each click opens one more modeless RewriteForm, built with SharedState.mainWindow; Show returns
 * at once.
 */
using System;

public sealed partial class SymbolListPanel
{
	private sealed partial class MenuContext
	{
		/// <summary>
		/// 右クリックの書き換え項目：ワンクリック書き換え画面を開く
		/// </summary>
		public void OnRewriteClick(object sender, EventArgs e)
		{
			new RewriteForm(SharedState.mainWindow).Show();
		}
	}
}
