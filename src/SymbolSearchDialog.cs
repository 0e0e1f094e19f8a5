/*
 * Lists symbols from the shared results whose names contain the search text, pairs each with its
 * translation, and turns the listed rows into rewrite entries. OnSearchClick fills the list, and
 * OnApplyClick reads the names and translations back from that same list, so Apply acts on
 * whatever the last search produced. The plugin buttons are enabled only when the main window's
 * description language is the Japanease value.
 */
using EVNELOR;
using EVNELOR.ConfigData;
using EVNELOR.Command;
using EVNELOR.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public sealed class SymbolSearchDialog : BackgroundFormBase
{
    private Panel topPanel;
    private StatusStrip statusStrip;
    private GroupBox searchGroupBox;
    private Button applyButton;
    private TextBox searchTextBox;
    private Label searchLabel;
    private Panel bottomPanel;
    private ColumnHeader nameColumnHeader;
    private ColumnHeader translationColumnHeader;
    private SelectableListView symbolListView;
    private ColumnHeader extraColumnHeader;
    private Label hintLabel;
    private Button searchButton;

    /// <summary>
    /// InitializeComponent creates hintLabel, so it must run before the label's colour is set.
    /// </summary>
    public SymbolSearchDialog(AppContext context) : base(context)
    {
        InitializeComponent();
        hintLabel.BackColor = HighlightColors.LabelColor();
    }

    public override string Title => StringTable.sv(-2018591028);

    protected override bool CanPluginButtonsEnabled()
    {
        // Enabled only for Japanese; when GetDescription() returns null the dialog stays disabled.
        if (SharedState.mainWindow.GetDescription() == null) return false;
        switch (SharedState.mainWindow.GetDescription().Language)
        {
            case EVNELOR.Data.Descriptions.Language.Japanease:
                return true;
            default:
                return false;
        }
    }

    protected override void ExecuteWork(object sender, DoWorkEventArgs e)
    {
    }

    protected override void ApplyResults(object sender, RunWorkerCompletedEventArgs e)
    {
    }

    protected override void ClearItems()
    {
        // Each time the dialog appears the list starts empty, so rows from an earlier search are
        // not shown.
        symbolListView.Items.Clear();
    }

    /// <summary>
    /// Each container's layout is suspended while its children are added and resources applied,
    /// then resumed, so the form lays out once at the end.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager =
            new System.ComponentModel.ComponentResourceManager(typeof(SymbolSearchDialog));
        topPanel = new System.Windows.Forms.Panel();
        hintLabel = new System.Windows.Forms.Label();
        searchGroupBox = new System.Windows.Forms.GroupBox();
        searchTextBox = new System.Windows.Forms.TextBox();
        searchLabel = new System.Windows.Forms.Label();
        searchButton = new System.Windows.Forms.Button();
        applyButton = new System.Windows.Forms.Button();
        statusStrip = new System.Windows.Forms.StatusStrip();
        bottomPanel = new System.Windows.Forms.Panel();
        nameColumnHeader = new System.Windows.Forms.ColumnHeader();
        translationColumnHeader = new System.Windows.Forms.ColumnHeader();
        symbolListView = new SelectableListView();
        extraColumnHeader = new System.Windows.Forms.ColumnHeader();
        topPanel.SuspendLayout();
        searchGroupBox.SuspendLayout();
        bottomPanel.SuspendLayout();
        this.SuspendLayout();
        topPanel.Controls.Add(hintLabel);
        topPanel.Controls.Add(searchGroupBox);
        componentResourceManager.ApplyResources(topPanel, StringTable.sv(-2018594599));
        topPanel.Name = StringTable.sv(-2018594599);
        componentResourceManager.ApplyResources(hintLabel, StringTable.sv(-2018581020));
        hintLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        hintLabel.Name = StringTable.sv(-2018581020);
        componentResourceManager.ApplyResources(searchGroupBox, StringTable.sv(-2018581164));
        searchGroupBox.Controls.Add(searchTextBox);
        searchGroupBox.Controls.Add(searchLabel);
        searchGroupBox.Controls.Add(searchButton);
        searchGroupBox.Name = StringTable.sv(-2018581164);
        searchGroupBox.TabStop = false;
        componentResourceManager.ApplyResources(searchTextBox, StringTable.sv(-2018591009));
        searchTextBox.Name = StringTable.sv(-2018591009);
        componentResourceManager.ApplyResources(searchLabel, StringTable.sv(-2018580803));
        searchLabel.Name = StringTable.sv(-2018580803);
        componentResourceManager.ApplyResources(searchButton, StringTable.sv(-2018591051));
        searchButton.Name = StringTable.sv(-2018591051);
        searchButton.UseVisualStyleBackColor = true;
        searchButton.Click += OnSearchClick;
        componentResourceManager.ApplyResources(applyButton, StringTable.sv(-2018594651));
        applyButton.Name = StringTable.sv(-2018594651);
        applyButton.UseVisualStyleBackColor = true;
        applyButton.Click += OnApplyClick;
        statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
        componentResourceManager.ApplyResources(statusStrip, StringTable.sv(-2018585839));
        statusStrip.Name = StringTable.sv(-2018585839);
        bottomPanel.Controls.Add(applyButton);
        componentResourceManager.ApplyResources(bottomPanel, StringTable.sv(-2018581055));
        bottomPanel.Name = StringTable.sv(-2018581055);
        componentResourceManager.ApplyResources(nameColumnHeader, StringTable.sv(-2018583408));
        componentResourceManager.ApplyResources(translationColumnHeader, StringTable.sv(-2018584121));
        symbolListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            nameColumnHeader,
            translationColumnHeader,
            extraColumnHeader});
        symbolListView.MakeupListViewItem((System.Windows.Forms.ListViewItem.ListViewSubItem)null);
        symbolListView.MakeupListViewItem((System.Windows.Forms.ListViewItem)null);
        componentResourceManager.ApplyResources(symbolListView, StringTable.sv(-2018584289));
        symbolListView.FullRowSelect = true;
        symbolListView.GridLines = true;
        symbolListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        symbolListView.HideSelection = false;
        symbolListView.Name = StringTable.sv(-2018584289);
        symbolListView.UseCompatibleStateImageBehavior = false;
        symbolListView.View = System.Windows.Forms.View.Details;
        symbolListView.MouseDoubleClick += OnListDoubleClick;
        componentResourceManager.ApplyResources(extraColumnHeader, StringTable.sv(-2018584101));
        componentResourceManager.ApplyResources(this, StringTable.sv(-2018581101));
        this.Controls.Add(symbolListView);
        this.Controls.Add(topPanel);
        this.Controls.Add(bottomPanel);
        this.Controls.Add(statusStrip);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = StringTable.sv(-2018591096);
        SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        topPanel.ResumeLayout(false);
        topPanel.PerformLayout();
        searchGroupBox.ResumeLayout(false);
        searchGroupBox.PerformLayout();
        bottomPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void OnSearchClick(object sender, EventArgs e)
    {
        // Clearing first makes a repeated search replace the rows instead of appending to them.
        symbolListView.Items.Clear();
        var fore = new ColorSetting().AlertForeColor;
        var back = new ColorSetting().AlertBackColor;
        var filterName = searchTextBox.Text;
        // An empty search text matches every symbol, because Contains with an empty string is
        // true. Rows are sorted by name.
        var items = SharedState.results.SymbolList.SNList
            .Where(x => x.Name.Contains(filterName))
            .OrderBy(x => x.Name)
            .Select(x =>
            {
                // Select is lazy, so the glossary is fetched and each symbol translated only when
                // ToArray runs, once per matching symbol.
                var glossary = SharedState.results.ConfigData.GetGlossary();
                // The translation becomes the second column, which OnApplyClick later reads from
                // SubItems[1].
                var fuego = TranslateUtil.Translate(x.Name);
                // A row gets the alert colours when some glossary pair's trimmed Source equals its
                // translation; Color.Empty keeps the default colours.
                var isFound = glossary.GlossaryPairs.Any(x2 => x2.Source.Trim() == fuego);
                // Only two values are given, so the third column stays blank.
                return new ListViewItem(new[] { x.Name, fuego })
                { BackColor = isFound ? back : Color.Empty, ForeColor = isFound ? fore : Color.Empty };
            });
        symbolListView.Items.AddRange(items.ToArray());
        // HeaderSize fits each column to the wider of its header and its contents.
        symbolListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
    }

    private void OnApplyClick(object sender, EventArgs e)
    {
        // Without the rewrite licence flag, the user is warned and nothing is rewritten.
        if (!SharedState.Config.LicenseConfig.RewriteEnabled)
        {
            MessageBox.Show(
                StringTable.sv(-2018594668),
                string.Empty,
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
            return;
        }

        // Every row must have a non-empty translation before anything is submitted.
        if (symbolListView.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text).Any(x => x == string.Empty))
        {
            MessageBox.Show(
                StringTable.sv(-2018591074) + Environment.NewLine +
                StringTable.sv(-2018591419),
                string.Empty,
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
            return;
        }

        // The count is read once; the loop does not change the list.
        var lis = symbolListView.Items.Count;
        var target = searchTextBox.Text;
        var entries = new List<RewriteService.RewriteEntry>();
        // Walks the rows from last to first, so the entries are built in reverse name order.
        for (var i = lis - 1; i > -1; i--)
        {
            var source = symbolListView.Items[i].Text;
            // The search text is removed from the symbol and the rest is appended to the
            // translation. For example, "FooBar" with search "Foo" and translation "X" gives
            // "XBar". Replace throws on an empty old value, so an empty search appends the whole
            // symbol instead.
            var fuego = symbolListView.Items[i].SubItems[1].Text.Trim() +
                (string.IsNullOrEmpty(target) ? source : source.Replace(target, string.Empty));
            var entry = new RewriteService.RewriteEntry();
            // Both the symbol and the built replacement go through the same full-width conversion
            // before being stored.
            entry.SetFrom(TextConverter.ToFullWidthAlphanumerics(source));
            entry.SetTo(TextConverter.ToFullWidthAlphanumerics(fuego));
            entries.Add(entry);
        }

        // Entries go to ChainRewrite with false as its second argument. The report is shown before
        // the dialog closes.
        var rewriteService = new RewriteService();
        rewriteService.ChainRewrite(entries, false);
        rewriteService.ShowReport();
        Close();
    }

    /// <summary>
    /// The item text is copied only when GetIndex() returns 1; any other value makes the
    /// double-click do nothing.
    /// </summary>
    private void OnListDoubleClick(object sender, MouseEventArgs e)
    {
        //List view double click
        if (symbolListView.GetIndex() == 1)
        {
            symbolListView.ListViewItemTextToClipboard();
        }
    }
}
