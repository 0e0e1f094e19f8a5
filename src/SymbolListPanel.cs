/*
 * Lists the symbols picked from the description's background text and highlights the chosen one in
 * the description box. ExecuteWork builds a PickupSymbols from the current config and puts its
 * SymbolNameList in e.Result, and ApplyResults adds one row per SNList entry. For descriptions
 * flagged IsNonParagraphNumber, the background paragraphs are first joined into a new Description,
 * and the selection handler shows those same paragraphs. A context menu offers a rewrite item when
 * rewriting is enabled and a row is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVNELOR;
using EVNELOR.Action;
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;

public sealed partial class SymbolListPanel : BackgroundFormBase
{
	private sealed partial class MenuContext
	{
		/// <summary>
		/// Each menu opening creates a new MenuContext and binds its OnRewriteClick to the item, so
		/// a click gets the header title and row text of that opening.
		/// </summary>
		public string headerTitle;

		public string itemText;
	}

	private ListView symbolListView;

	private ColumnHeader nameColumn;

	private ContextMenuStrip contextMenu;

	private System.ComponentModel.IContainer components;

	private ColumnHeader countColumn;

	public SymbolListPanel(AppContext context)
		: base(context)
	{
		InitializeComponent();
	}

	public override string Title
	{
		get
		{
			return AppStrings.SymbolListTitle;
		}
	}

	protected override bool CanPluginButtonsEnabled()
	{
		// While the current config has no background, the plugin buttons stay disabled.
		if (!ConfigAccess.Current().ContainsBackground)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Runs on the background worker. The SymbolNameList put in e.Result is what
	/// ApplyResults casts and lists.
	/// </summary>
	protected override void ExecuteWork(object obj, System.ComponentModel.DoWorkEventArgs e)
	{
		if (SharedState.mainWindow.GetDescription().IsNonParagraphNumber)
		{
			IEnumerable<Paragraph> background = SharedState.mainWindow.GetDescription().DescriptionNonPara.Background;
			Description backgroundDescription = new Description(string.Join(Environment.NewLine, background.Select((Paragraph l) => l.Text)), true);
			// Both branches pass the same four PartNumberConfig values; only the scanned
			// Description differs.
			e.Result = new PickupSymbols(backgroundDescription, SharedState.Config.PartNumberConfig.SymbolNameFilePath, SharedState.Config.PartNumberConfig.NotSymbolNameFilePath, SharedState.Config.PartNumberConfig.EnableCheckAllRange, SharedState.Config.PartNumberConfig.IgnoreSequenceNumber).ExecuteInBackground();
		}
		else
		{
			PickupSymbols pickupSymbols = new PickupSymbols(SharedState.mainWindow.GetDescription(), SharedState.Config.PartNumberConfig.SymbolNameFilePath, SharedState.Config.PartNumberConfig.NotSymbolNameFilePath, SharedState.Config.PartNumberConfig.EnableCheckAllRange, SharedState.Config.PartNumberConfig.IgnoreSequenceNumber);
			e.Result = pickupSymbols.ExecuteInBackground();
		}
	}

	protected override void ApplyResults(object obj, System.ComponentModel.RunWorkerCompletedEventArgs e)
	{
		((SymbolNameList)e.Result).SNList.ForEach(AddSymbol);
		symbolListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
	}

	private ListViewItem CreateListItem(SymbolName symbol)
	{
		// The third column draws one '|' per two paragraph numbers, rounded down: 5 numbers give
		// '||', and a single number gives an empty cell.
		ListViewItem listViewItem = new ListViewItem(new string[3]
		{
			symbol.SymbolRaw,
			symbol.Name,
			new string('|', symbol.ParagraphNumbers.Count / 2)
		});
		// IsMaybeDuplicative is checked first, so a symbol with both flags gets match colors, not
		// error colors.
		if (symbol.IsMaybeDuplicative)
		{
			ConfigAccess.ListStyle().ApplyMatchColors(ref listViewItem);
		}
		else if (symbol.IsDuplicative)
		{
			ConfigAccess.ListStyle().ApplyErrorColors(ref listViewItem);
		}
		return listViewItem;
	}

	protected override void ClearItems()
	{
		// Only the view is cleared; the symbol list lives in e.Result of the last run.
		symbolListView.Items.Clear();
	}

	/// <summary>
	/// Lays out the columns as raw symbol, name and count, matching CreateListItem. MultiSelect is
	/// off, so SelectedItems[0] in the handlers is the only selected row.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SymbolListPanel));
		symbolListView = new ListView();
		nameColumn = new ColumnHeader();
		countColumn = new ColumnHeader();
		contextMenu = new ContextMenuStrip(components);
		ColumnHeader columnHeader = new ColumnHeader();
		SuspendLayout();
		componentResourceManager.ApplyResources(columnHeader, StringTable.Get(-2018583408));
		symbolListView.AutoArrange = false;
		symbolListView.Columns.AddRange(new ColumnHeader[3] { columnHeader, nameColumn, countColumn });
		symbolListView.ContextMenuStrip = contextMenu;
		componentResourceManager.ApplyResources(symbolListView, StringTable.Get(-2018597211));
		symbolListView.FullRowSelect = true;
		symbolListView.GridLines = true;
		symbolListView.HideSelection = false;
		symbolListView.MultiSelect = false;
		symbolListView.Name = StringTable.Get(-2018597211);
		symbolListView.UseCompatibleStateImageBehavior = false;
		symbolListView.View = View.Details;
		symbolListView.SelectedIndexChanged += SymbolListView_SelectedIndexChanged;
		componentResourceManager.ApplyResources(nameColumn, StringTable.Get(-2018584121));
		componentResourceManager.ApplyResources(countColumn, StringTable.Get(-2018584101));
		contextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
		contextMenu.Name = StringTable.Get(-2018591944);
		componentResourceManager.ApplyResources(contextMenu, StringTable.Get(-2018591944));
		contextMenu.Opening += ContextMenu_Opening;
		componentResourceManager.ApplyResources(this, StringTable.Get(-2018581101));
		Controls.Add(symbolListView);
		base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
		Name = StringTable.Get(-2018606008);
		ResumeLayout(performLayout: false);
	}

	private void ContextMenu_Opening(object sender, CancelEventArgs e)
	{
		MenuContext menuContext = new MenuContext();
		ContextMenuStrip menu = contextMenu;
		ListView listView = symbolListView;
		// Clearing first means every early return below leaves the menu with no items.
		menu.Items.Clear();
		if (!SharedState.Config.LicenseConfig.RewriteEnabled)
		{
			return;
		}
		if (SharedState.mainWindow.GetDescription().Language == Language.English)
		{
			return;
		}
		if (listView.SelectedItems.Count == 0)
		{
			return;
		}
		ListViewItem listViewItem = listView.SelectedItems[0];
		menuContext.headerTitle = string.Empty;
		// For a language that is neither Japanese nor English, the switch leaves these empty and
		// an item with empty text is still added.
		string item = string.Empty;
		menuContext.itemText = string.Empty;
		switch (SharedState.mainWindow.GetDescription().Language)
		{
		case Language.Japanease:
			menuContext.headerTitle = SharedState.mainWindow.GetDescription().headerTitleBackground;
			item = StringTable.Get(-2018584535) + menuContext.headerTitle + StringTable.Get(-2018606047);
			menuContext.itemText = listViewItem.SubItems[1].Text;
			break;
		case Language.English:
			break;
		}
		menu.Items.Add(item, null, menuContext.OnRewriteClick);
		// When a ContextMenuStrip has no items as Opening starts, WinForms sets Cancel to true.
		// Setting it false lets the newly filled menu show, while the early returns keep it
		// hidden.
		e.Cancel = false;
	}

	private void SymbolListView_SelectedIndexChanged(object obj, System.EventArgs e)
	{
		if (symbolListView.SelectedItems.Count == 0)
		{
			return;
		}
		SharedState.mainWindow.ResetTextBoxContents();
		IEnumerable<Paragraph> values;
		// This follows the same split as ExecuteWork, so the displayed text matches the
		// text that was scanned.
		if (SharedState.mainWindow.GetDescription().IsNonParagraphNumber)
		{
			values = SharedState.mainWindow.GetDescription().DescriptionNonPara.Background;
		}
		else
		{
			values = SharedState.mainWindow.GetDescription().Background;
		}
		// Uses the same paragraph choice as ExecuteWork, so the box shows the scanned background
		// text before SetHighlight marks the row's raw symbol and name in it.
		string text = string.Join(Environment.NewLine, values.Select((Paragraph l) => l.Text));
		SharedState.mainWindow.descriptionBox.SetTeXLine(text);
		ListViewItem listViewItem = symbolListView.SelectedItems[0];
		SharedState.mainWindow.descriptionBox.SetHighlight(new string[2]
		{
			listViewItem.SubItems[0].Text,
			listViewItem.SubItems[1].Text
		}, SearchWord.SearchType.InDescription, RegexOptions.None);
	}

	private void AddSymbol(SymbolName symbol)
	{
		symbolListView.Items.Add(CreateListItem(symbol));
	}
}
