/*
 * Finds regex matches in the main window's description text and lists them in three columns;
 * choosing a row highlights it in the description box. ExecuteWork scans on a background worker
 * and stores the result in the entries field. ApplyResults then fills the ListView from that
 * field, and ClearItems empties both. The selection handler marks the paragraphs picked by
 * MatchesParagraph and highlights the text of the entries picked by MatchesEntry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVNELOR.Action;
using EVNELOR.Data.Descriptions;

public sealed partial class SearchResultsPanel : BackgroundFormBase
{
	private sealed partial class SelectionContext
	{
		/// <summary>
		/// Holds the text of the selected row's second column (SubItems[1]), which is the number
		/// column in the order InitializeComponent sets.
		/// </summary>
		public string selectedKey;

		public string[] searchTerms;
	}

	private sealed partial class SearchContext
	{
		public Regex simpleRegex;

		public Regex entryRegex;

		public List<ResultEntry> entries;
	}

	internal sealed partial class ResultEntry
	{
		private string key;

		private int number;

		private string text;
	}

	private sealed class ItemHolder
	{
		public ResultEntry item;
	}

	private ListView resultListView;

	private ColumnHeader keyColumn;

	private ColumnHeader textColumn;

	private ColumnHeader numberColumn;

	/// <summary>
	/// ExecuteWork replaces this reference on the worker thread, and ApplyResults and the selection
	/// handler read it on the UI thread.
	/// </summary>
	private List<ResultEntry> entries = new List<ResultEntry>();

	public SearchResultsPanel(AppContext context)
		: base(context)
	{
		InitializeComponent();
	}

	public override string Title
	{
		get
		{
			return AppStrings.SearchResultsTitle;
		}
	}

	/// <summary>
	/// Only Japanese descriptions enable the plugin buttons; English and every other language
	/// disable them.
	/// </summary>
	protected override bool CanPluginButtonsEnabled()
	{
		switch (SharedState.mainWindow.GetDescription().Language)
		{
		case Language.Japanease:
			return true;
		case Language.English:
			return false;
		default:
			return false;
		}
	}

	/// <summary>
	/// Runs on the background worker. The entries field it sets is read later by
	/// ApplyResults.
	/// </summary>
	protected override void ExecuteWork(object sender, DoWorkEventArgs e)
	{
		SearchContext context = new SearchContext();
		context.entries = new List<ResultEntry>();
		string text = StringTable.Get(-2018592691);
		string text2 = StringTable.Get(-2018592718);
		context.entryRegex = new Regex(StringTable.Get(-2018578280) + StringTable.Get(-2018592746) + StringTable.Get(-2018592537) + text + StringTable.Get(-2018592537) + text2 + StringTable.Get(-2018592537) + StringTable.Get(-2018592529) + StringTable.Get(-2018592572) + text + StringTable.Get(-2018592563) + text2 + StringTable.Get(-2018592547));
		context.simpleRegex = new Regex(StringTable.Get(-2018592598));
		string descriptionText = SharedState.mainWindow.GetDescription().Text;
		// Strings are immutable, so the replacement changes only the local copy the regexes scan,
		// not the description itself.
		descriptionText = descriptionText.Replace(StringTable.Get(-2018592621), StringTable.Get(-2018594565));
		// With no match, entries stays the empty list created above, and ApplyResults adds no
		// rows.
		if (context.entryRegex.IsMatch(descriptionText))
		{
			MatchCollection source = context.entryRegex.Matches(descriptionText);
			// OrderBy is a stable sort, so the second OrderBy sets the primary order and
			// SelectGroupKey only breaks its ties. GroupBy then keeps groups in first-appearance
			// order, and ToEntry turns each group into one entry.
			context.entries = source.Cast<Match>().Select(context.ToPair)
				.Where(FilterEntry)
				.OrderBy(SelectGroupKey)
				.OrderBy(SelectOrderKey)
				.GroupBy(SelectText)
				.Select(context.ToEntry)
				.ToList();
			context.entries = context.entries.Where(context.IsKept).ToList();
		}
		entries = context.entries;
	}

	protected override void ApplyResults(object sender, RunWorkerCompletedEventArgs e)
	{
		ListViewItem[] items = entries.Select((ResultEntry loc) => loc.ToListItem()).ToArray();
		resultListView.Items.AddRange(items);
		resultListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
		// Columns[1] is the number column. A width of -2 sizes the last column to its header and
		// stretches it over the remaining width.
		resultListView.Columns[1].TextAlign = HorizontalAlignment.Right;
		resultListView.Columns[2].Width = -2;
	}

	protected override void ClearItems()
	{
		resultListView.Items.Clear();
		entries.Clear();
	}

	private void ResultListView_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (resultListView.SelectedItems.Count == 0)
		{
			return;
		}
		SharedState.mainWindow.ResetTextBoxContents();
		// ResetTextBoxContents has already run, so any exception in here is swallowed and the box
		// stays reset without a highlight.
		try
		{
			SelectionContext selection = new SelectionContext();
			ListViewItem listViewItem = resultListView.SelectedItems[0];
			selection.selectedKey = listViewItem.SubItems[1].Text;
			selection.searchTerms = entries.Where(selection.MatchesEntry).Select((ResultEntry loc) => loc.Text)
				.ToArray();
			IEnumerable<int> values = from l in SharedState.mainWindow.GetDescription().Paragraphs
				where selection.MatchesParagraph(l)
				select l.Number;
			SharedState.mainWindow.descriptionBox.SetActiveParagraphIndex(SharedState.mainWindow.GetDescription(), values.ToList());
			SharedState.mainWindow.descriptionBox.SetHighlight(new string[1] { selection.selectedKey }, selection.searchTerms, SearchWord.SearchType.InDescription, RegexOptions.None);
		}
		catch (Exception)
		{
		}
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SearchResultsPanel));
		resultListView = new ListView();
		keyColumn = new ColumnHeader();
		numberColumn = new ColumnHeader();
		textColumn = new ColumnHeader();
		SuspendLayout();
		resultListView.Columns.AddRange(new ColumnHeader[3] { keyColumn, numberColumn, textColumn });
		componentResourceManager.ApplyResources(resultListView, StringTable.Get(-2018584289));
		resultListView.FullRowSelect = true;
		resultListView.GridLines = true;
		resultListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
		resultListView.Name = StringTable.Get(-2018584289);
		resultListView.UseCompatibleStateImageBehavior = false;
		resultListView.View = View.Details;
		resultListView.SelectedIndexChanged += ResultListView_SelectedIndexChanged;
		componentResourceManager.ApplyResources(keyColumn, StringTable.Get(-2018583408));
		componentResourceManager.ApplyResources(numberColumn, StringTable.Get(-2018584121));
		componentResourceManager.ApplyResources(textColumn, StringTable.Get(-2018584101));
		componentResourceManager.ApplyResources(this, StringTable.Get(-2018581101));
		base.AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(resultListView);
		base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
		Name = StringTable.Get(-2018592610);
		ResumeLayout(performLayout: false);
	}
}
