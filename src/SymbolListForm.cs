/*
 * Shows the shared symbol list in three columns and saves user-filled rows through RewriteService.
 * ExecuteWork builds one item per symbol in the background, ordered by Count. ApplyResults adds
 * the items and sizes the columns to their headers. The third column starts empty.
 * SaveButton_Click checks the license and the first-column text, turns each row with a non-empty
 * third column into a rewrite entry, runs the chain rewrite, shows its report and closes the form.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using EVNELOR.Command;

#endregion

public sealed partial class SymbolListForm : BackgroundFormBase
{
	public SymbolListForm(AppContext context) : base(context)
	{
		this.InitializeComponent();
		this.infoLabel.BackColor = HighlightColors.LabelColor();
	}

	public override string Title
	{
		get
		{
			return "Userdict";
		}
	}

	protected override bool CanPluginButtonsEnabled()
	{
		// Returns false when no description is loaded, before Language is read.
		if (SharedState.mainWindow.GetDescription() != null)
		{
			switch (SharedState.mainWindow.GetDescription().Language)
			{
				case EVNELOR.Data.Descriptions.Language.Japanease:
					return true;
				case EVNELOR.Data.Descriptions.Language.English:
				default:
					return false;
			}
		}
		else
		{
			return false;
		}
	}

	protected override void ExecuteWork(object sender, DoWorkEventArgs e)
	{
		var snList =
			from sn in SharedState.results.SymbolList.SNList
			orderby sn.Count
			select new ListViewItem(GetArray(sn));

		e.Result = snList.ToList();
	}

	protected override void ApplyResults(object sender, RunWorkerCompletedEventArgs e)
	{
		var snList = (List<ListViewItem>)e.Result;
		this.symbolListView.Items.AddRange(snList.ToArray());
		this.symbolListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
	}

	protected override void ClearItems()
	{
		this.symbolListView.Items.Clear();
	}

	private void SaveButton_Click(object sender, EventArgs e)
	{
		if (!SharedState.Config.LicenseConfig.RewriteEnabled)
		{
			MessageBox.Show("ライセンスが登録されていないため保存できません。\nフーゴ ランとライセンスファイルを作る (FGLController.exe) で作成してください。", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		// The save stops with a warning if ContainsBlankOrTab is true for any first-column text.
		if (this.symbolListView.Items.Cast<ListViewItem>().Select(v => v.SubItems[0].Text).Any(item => item.ContainsBlankOrTab()))
		{
			MessageBox.Show("空白またはTabが含まれる読みがあります。" + Environment.NewLine + "該当箇所を削除してから再度保存してください。", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		var items = this.BuildEntries();
		// BuildEntries walks the rows from last to first, so reversing restores top-to-bottom
		// order before ChainRewrite.
		items.Reverse();
		var saver = new RewriteService();
		saver.ChainRewrite(items, false);
		saver.ShowReport();
		this.Close();
	}

	private List<RewriteService.RewriteEntry> BuildEntries()
	{
		int count = this.symbolListView.Items.Count;

		List<RewriteService.RewriteEntry> items = new List<RewriteService.RewriteEntry>();

		// Rows with an empty third column are skipped, but i keeps the original row index, and
		// that index goes into the label.
		for (int i = count - 1; i > -1; i--)
		{
			var lvi = this.symbolListView.Items[i];
			var yomi = lvi.SubItems[0].Text.Trim();
			var kakko = lvi.SubItems[1].Text.Trim();
			var kana = lvi.SubItems[2].Text.Trim();
			if (!String.IsNullOrEmpty(kana))
			{
				RewriteService.RewriteEntry userdict = new RewriteService.RewriteEntry();
				// Each entry maps first plus second column to first plus third column; for
				// example, reading A, bracket (1) and kana x give From "A(1)" and To "Ax".
				userdict.SetFrom(yomi + kakko);
				userdict.SetLabel(string.Format("登録ユーザ, CSV2, ,{0}, ,,,,,,,,,,,,,,", i));
				userdict.SetTo(yomi + kana);
				items.Add(userdict);
			}
		}

		return items;
	}

	/// <summary>
	/// 一覧の 1 行：名称、符号、書き換え後（空欄）
	/// </summary>
	private static string[] GetArray(EVNELOR.SymbolName sn)
	{
		return new string[] { sn.Name, sn.SymbolRaw, string.Empty };
	}

	private void SymbolListView_MouseDoubleClick(object sender, MouseEventArgs e)
	{
		// Copies to the clipboard only when GetIndex returns 2.
		if (this.symbolListView.GetIndex() == 2)
		{
			this.symbolListView.ListViewItemTextToClipboard();
		}
	}
}
