/*
 * Scans the embodiment text of the current description for claim-citation phrases and
 * chemical-unit expressions, and lists each distinct hit with its occurrences. Selecting a hit
 * highlights it and jumps to its paragraphs. ExecuteWork builds two lists on the background
 * worker, ApplyResults shows one of them through Switch, and the next and back buttons call Switch
 * to change lists. The direction field records which list is on screen, so the selection handler
 * reads the same list the rows came from.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using static EVNELOR.Action.SearchWord;

public sealed partial class UnitSearchPanel : BackgroundFormBase
{
    private ListView embodimentListView;
    private ColumnHeader paragraphNoColumnHeader;
    private ColumnHeader paragraphCharacterColumnHeader;
    private Panel buttonPanel;
    private Button backtButton;
    private Button nextButton;
    private ColumnHeader abstractColumnHeader;
    /// <summary>
    /// 1 selects ForwardItems and any other value selects ReverseItems, both in Switch and in the
    /// selection handler.
    /// </summary>
    private int direction = 1;
    private List<UnitMatch> forwardItems = new List<UnitMatch>();
    private List<UnitMatch> reverseItems = new List<UnitMatch>();

    public UnitSearchPanel(AppContext context)
        : base(context)
    {
        this.InitializeComponent();
    }

    public override string Title
    {
        get { return AppStrings.ConnectedEmbodimentsForm; }
    }

    private List<UnitMatch> ForwardItems
    {
        get { return this.forwardItems; }
        set { this.forwardItems = value; }
    }

    private List<UnitMatch> ReverseItems
    {
        get { return this.reverseItems; }
        set { this.reverseItems = value; }
    }

    /// <summary>
    /// Plugin buttons are enabled only when the description language is Japanese; English and every
    /// other language disable them.
    /// </summary>
    protected override bool CanPluginButtonsEnabled()
    {
        switch (SharedState.mainWindow.GetDescription().Language)
        {
            case EVNELOR.Data.Descriptions.Language.Japanease:
                return true;
            case EVNELOR.Data.Descriptions.Language.English:
                return false;
            default:
                return false;
        }
    }

    protected override void ExecuteWork(object sender, DoWorkEventArgs e)
    {
        // Any exception during the scan is swallowed, which leaves the lists as they stood when it
        // was thrown.
        try
        {
            // Three alternatives: a Japanese claim-citation phrase, an English
            // about-claim-N-according-to-claim phrase where N may be a range such as 3-5, and the
            // shared chemical-unit pattern. Without RegexOptions.Singleline, each .* stops at the
            // end of a line.
            var regex = new Regex(@"について請求項.*を引用する" + @"|about claim " + @"\d+(?:-" + @"\d+)?" + @" according to claim.*" + @"|" + EVNELOR.ConstRegex.UnitForChemical + @"");

            var content = SharedState.mainWindow.GetDescription().OnlyEmbodiement;
            // With no match, both lists stay empty: ClearItems empties them before each scan.
            if (regex.IsMatch(content))
            {
                var matches = regex.Matches(content);
                // Key and Value are both the matched text, so the items come out sorted and
                // grouped by that text. For example, the hits 5 mg, 2 mL, 5 mg give an item 2 mL
                // with Abstract 2 mL and an item 5 mg with Abstract 5 mg, 5 mg.
                var items = matches.Cast<Match>()
                                   .Select(n => new Pair2<string, string>(n.Value, n.Value))
                                   .OrderBy(n => n.Key)
                                   .OrderBy(n => n.Value)
                                   .GroupBy(n => n.Key)
                                   .Select(n => new UnitMatch
                                   {
                                       MatchText = n.Key,
                                       Abstract = string.Join(", ", n.Select(n2 => n2.Value).ToArray())
                                   })
                                   .ToList();
                // ForwardItems already holds one entry per MatchText, so the regrouping below
                // keeps every item and changes only the order.
                this.ForwardItems = items;
                // The back button shows the same hits in reverse order.
                this.ReverseItems = items.GroupBy(n => n.MatchText)
                                         .Select(n => n.First())
                                         .Reverse()
                                         .ToList();
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// After a scan the list first shows ReverseItems, the same order that the back button shows.
    /// </summary>
    protected override void ApplyResults(object sender, RunWorkerCompletedEventArgs e)
    {
        this.Switch(direction: 2);
    }

    private void Switch(int direction)
    {
        this.direction = direction;

        var items = direction == 1 ? this.ForwardItems : this.ReverseItems;

        this.embodimentListView.Items.Clear();

        // Columns 0 and 2 both show Abstract, and column 1 shows MatchText, which the selection
        // handler reads back.
        var listViewItems = items.Select(n => new ListViewItem(new[]
                                {
                                    n.Abstract,
                                    n.MatchText,
                                    n.Abstract
                                }))
                                 .ToArray();

        this.embodimentListView.Items.AddRange(listViewItems);
        this.embodimentListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        this.embodimentListView.Columns[1].TextAlign = HorizontalAlignment.Right;
        // A width of -2 makes this last column fill the remaining width of the list.
        this.embodimentListView.Columns[2].Width = -2;
    }

    private void ListViewSelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (this.embodimentListView.SelectedItems.Count == 0)
        {
            return;
        }

        SharedState.mainWindow.ResetTextBoxContents();

        try
        {
            var items = direction == 1 ? this.ForwardItems : this.ReverseItems;

            var selectedItem = this.embodimentListView.SelectedItems[0];
            var selectedText = selectedItem.SubItems[1].Text;
            // Every item whose MatchText occurs inside the selected text adds its Abstract as a
            // highlight word, so selecting 5 mg/kg also picks up an item 5 mg.
            var searchWords = items.Where(n => selectedText.Contains(n.MatchText))
                                   .Select(n => n.Abstract)
                                   .ToArray();

            // The paragraphs that contain the selected text are jumped to.
            var index = SharedState.mainWindow.GetDescription().Paragraphs.Where(n => n.Text.Contains(selectedText))
                                                                   .Select(n => n.Number);
            SharedState.mainWindow.descriptionBox.SetActiveParagraphIndex(SharedState.mainWindow.GetDescription(), index.ToList());
            SharedState.mainWindow.descriptionBox.SetHighlight(new[] { selectedText }, searchWords, SearchType.Normal, RegexOptions.None);
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// The lists are emptied in place, so the objects last assigned by ExecuteWork are cleared
    /// rather than replaced.
    /// </summary>
    protected override void ClearItems()
    {
        this.embodimentListView.Items.Clear();
        this.ForwardItems.Clear();
        this.ReverseItems.Clear();
    }

    /// <summary>
    /// MatchText holds the matched text, and Abstract holds that text joined once per occurrence.
    /// </summary>
    internal sealed class UnitMatch
    {
        private string matchText;
        private int possition;
        private string @abstract;

        public string MatchText
        {
            get { return this.matchText; }
            set { this.matchText = value; }
        }

        public string Abstract
        {
            get { return this.@abstract; }
            set { this.@abstract = value; }
        }
    }
}
