/*
 * Lists the distinct lines of the current description that begin with an asterisk and a space, and
 * lets the user export them. ExecuteWork runs as the BackgroundWorker's DoWork step and builds a
 * sorted string list. ApplyResults turns each string into a list item and enables export.
 * ClearItems empties the list and disables export again. Plugin buttons are enabled only for
 * Japanease descriptions.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

#endregion

public sealed partial class MatchListForm : BackgroundFormBase
{
	public MatchListForm(AppContext context) : base(context)
	{
		this.InitializeComponent();
	}

	public override string Title
	{
		get
		{
			return AppStrings.asx;
		}
	}


	protected override bool CanPluginButtonsEnabled()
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

	protected override void ExecuteWork(object sender, DoWorkEventArgs e)
	{
		List<string> doneList = new List<string>();

		// Multiline makes ^ match at each line start. For a line "* Foo bar" the group captures
		// "Foo bar", and it needs at least two characters. Trim later strips a trailing carriage
		// return, which . can capture.
		var regex = new Regex(@"^\*\s(?<line>.{2,})\s?", RegexOptions.Multiline);
		var code = SharedState.mainWindow.GetDescription().Text;
		// With no match the empty list is still returned, so ApplyResults never receives null.
		if (regex.IsMatch(code))
		{
			doneList = regex.Matches(code)
				.Cast<Match>()
				.Select(m => m.Groups["line"].Value.Trim())
				.Where(m => !String.IsNullOrEmpty(m))
				.Distinct()
				.OrderBy(m => m)
				.ToList();
		}

		e.Result = doneList;
	}

	protected override void ApplyResults(object sender, RunWorkerCompletedEventArgs e)
	{
		// The cast relies on ExecuteWork always setting a List<string>, even when it is empty.
		var itemsList = (List<string>)e.Result;
		var items = itemsList
			.Select(n => new ListViewItem(n)).ToArray();
		this.matchListView.Items.AddRange(items);
		this.exportButton.Enabled = true;
	}

	protected override void ClearItems()
	{
		this.matchListView.Items.Clear();
		this.exportButton.Enabled = false;
	}
}
