/*
 * Shows support check results in a ListView, one row per element, with columns for claims, means
 * and embodiments. Reload reads SharedState.results.SupportCheckList, filters it, and turns each
 * element into a row through CreateListViewItem. Selecting a row runs a search in the main window
 * for that element's text. Both the row contents and the search pattern depend on the language of
 * the main window's current description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using EVNELOR.Data;
using EVNELOR.Action;
using EVNELOR.Data.Result;
using EVNELOR.Data.Descriptions;

public sealed partial class SupportCheckPanel : UserControl, IPageListView
{
    public SupportCheckPanel()
    {
        InitializeComponent();
        AddFilterItems();

        // The label font is read from config once, at construction.
        lblLeftItem.Font = new System.Drawing.Font(SharedState.Config.GeneralConfig.FontList, SharedState.Config.GeneralConfig.FontListSize);
    }

    /// <summary>
    /// Appends rows for the elements that pass ProblemFilter and then TextFilter. Existing rows
    /// stay, so call ClearAll first for a fresh list.
    /// </summary>
    public void Reload()
    {
        // With a null list the view is left as it is, and no placeholder row is added.
        if (SharedState.results.SupportCheckList == null)
        { return; }
        var list = SharedState.results.SupportCheckList.Where(ProblemFilter).Where(TextFilter).ToList();
        if (list.HasElement())
        {
            ListViewItem[] lvItem = list.Select(x => CreateListViewItem(x)).ToArray();
            lvResult.Items.AddRange(lvItem);
        }
        else
        {
            // When the filters leave nothing, a single placeholder row is added instead, and the
            // selection handler recognises it by its text and ignores it.
            lvResult.Items.Add(ConstText.noItem);
        }
        // Column widths are recomputed after the rows are added, in both branches.
        lvResult.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
    }

    /// <summary>
    /// ListViewItemの作成
    /// </summary>
    /// <param name="elm"></param>
    /// <returns></returns>
    private ListViewItem CreateListViewItem(SupportCheckElement elm)
    {
        ListViewItem lvResultItem = new ListViewItem();
        // For a language other than the two handled here, the blank item created above is returned
        // without subitems.
        switch (SharedState.mainWindow.GetDescription().Language)
        {
            case Language.Japanease:
                lvResultItem = new ListViewItem(new string[] {
                    elm.Element,
                    elm.ContainsInClaims ? LocalizedText.LocalizedString022() : LocalizedText.LocalizedString023(),
                    elm.ContainsInMeans ? LocalizedText.LocalizedString022() : LocalizedText.LocalizedString023(),
                    elm.ContainsInEmbodiments ? LocalizedText.LocalizedString022() : LocalizedText.LocalizedString023()
                    });
                break;
            case Language.English:
                // English rows leave the means column empty, while Japanese rows fill all three
                // result columns.
                lvResultItem = new ListViewItem(new string[] {
                    elm.Element,
                    elm.ContainsInClaims ? LocalizedText.LocalizedString022() : LocalizedText.LocalizedString023(),
                    string.Empty,
                    elm.ContainsInEmbodiments ? LocalizedText.LocalizedString022() : LocalizedText.LocalizedString023()
                    });
                break;
        }

        // チェック結果に応じて色付け
        if (elm.Result == SupportCheckElement.CheckResult.Warning)
        { SharedState.mainWindow.GetHighlightColors().ApplyErrorColors(ref lvResultItem); }
        else if (elm.Result == SupportCheckElement.CheckResult.None)
        { SharedState.mainWindow.GetHighlightColors().ApplyMatchColors(ref lvResultItem); }

        // The colour setters take the item by ref, so whatever item they leave in the variable is
        // returned. Results other than Warning and None keep the default colours.
        return lvResultItem;
    }

    public void ClearAll()
    {
        lvResult.Items.Clear();
    }

    public void ClearSelection()
    {
        lvResult.SelectedItems.Clear();
    }

    /// <summary>
    /// 選択したアイテムを検索。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void lvResult_SelectedIndexChanged(object sender, EventArgs e)
    {
        // SelectedIndexChanged also fires when the selection is cleared, for example through
        // ClearSelection, so an empty selection is skipped.
        if (lvResult.SelectedItems.Count == 0)
        { return; }

        ListViewItem selectedItem = lvResult.SelectedItems[0];
        if (selectedItem.Text == ConstText.noItem)
        { return; }

        string searchStr = string.Empty;
        // Escaping makes the element text match literally, so characters such as "(" or "." are
        // not read as regex syntax.
        string escaped = Regex.Escape(selectedItem.SubItems[0].Text);
        switch (SharedState.mainWindow.GetDescription().Language)
        {
            case Language.Japanease:
                searchStr = escaped;
                break;
            case Language.English:
                // Word boundaries stop partial-word hits, so for the element "gear" the search
                // matches "gear" but not "gears".
                searchStr = @"\b" + escaped + @"\b";
                break;
        }
        // The search ignores case, so for "gear" it matches "Gear" as well.
        SharedState.mainWindow.FindSearch(searchStr, SearchWord.SearchType.CheckFuncSupport, RegexOptions.IgnoreCase);
    }
}
