/*
 * Lists the shared word frequency results as rows of word and frequency bar, and lets the user
 * sort, inspect, copy and print them. Reload appends rows built by CreateItem and sorts them by
 * the first column, descending. ClearAll empties the list; the print and copy buttons are enabled
 * only between these two calls. Selecting a row searches the main window's description for the
 * word as an escaped regex, marks the matching paragraphs and highlights the word. Printing
 * renders the list twice, first sorted by word and then by frequency, through PrintPageSupply,
 * which is called once per page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using EVNELOR.Data;
using EVNELOR.Action;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using EVNELOR.Data.Descriptions;

public sealed class WordFrequencyPanel : UserControl, IPageListView
{
    private IContainer components;

    private ListView listView;
    private ColumnHeader pageColumnHeader;
    private ColumnHeader countColumnHeader;

    private ToolStrip toolStrip;
    private ToolStripLabel label;
    private ToolStripButton toolStripButtonPrint;
    private ToolStripButton toolStripButtonToClip;

    /// <summary>
    /// This comparer becomes the list view's sorter in Reload and is the state that column clicks
    /// change, so the sort column and order live here.
    /// </summary>
    public ListViewItemComparer columnSorter = new ListViewItemComparer();

    public WordFrequencyPanel()
    {
        InitializeComponent();

        label.Font = new Font(SharedState.Config.GeneralConfig.FontList, SharedState.Config.GeneralConfig.FontListSize);
        // Both buttons stay disabled until Reload has filled the list.
        toolStripButtonToClip.Enabled = false;
        toolStripButtonPrint.Enabled = false;
    }

    public ListView GetListView()
    {
        return listView;
    }

    public void Reload()
    {
        ListView lv = listView;
        lv.ListViewItemSorter = this.columnSorter;
        lv.View = View.Details;

        lv.BeginUpdate();
        // Rows are appended without clearing first, so ClearAll has to come before a second Reload
        // or every row appears twice.
        lv.Items.AddRange(
            SharedState.results.WordFrequencyList.list.Select(
                t => this.CreateItem(t)
                ).ToArray()
            );
        lv.EndUpdate();

        // Columns are sized to their headers, then the first column is capped: a header-sized
        // width of 260 becomes 200, while 150 stays 150.
        lv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        if (lv.Columns[0].Width > 200) lv.Columns[0].Width = 200;

        // Column 0 holds the word text, so the initial order is words in descending order as
        // ListViewItemComparer compares them.
        this.columnSorter.SetSortColumn(0);
        this.columnSorter.SetSortOrder(SortOrder.Descending);
        lv.Sort();

        toolStripButtonPrint.Enabled = true;
        toolStripButtonToClip.Enabled = true;
    }

    /// <summary>
    /// Builds a two-column row of word and frequency bar. Only High possibility gets the warning
    /// colour; Low and Normal keep the default look.
    /// </summary>
    private ListViewItem CreateItem(WordFrequency w)
    {
        ListViewItem item = new ListViewItem(new string[] { w.Text, w.GetFrequencyBar() });
        switch (w.ErrorPossibility)
        {
            case WordFrequency.Possibility.High:
                SharedState.mainWindow.GetHighlightColors().ApplyErrorColors(ref item);
                break;

            case WordFrequency.Possibility.Low:
                break;

            case WordFrequency.Possibility.Normal:
                break;
        }
        return item;
    }

    public void ClearAll()
    {
        // Only the rows are removed; the sort column and order in columnSorter stay as they were.
        listView.Items.Clear();
        toolStripButtonPrint.Enabled = false;
        toolStripButtonToClip.Enabled = false;
    }

    public void ClearSelection()
    {
        listView.SelectedItems.Clear();
    }

    /// <summary>
    /// Draws one printed page and is called once per page, keeping its progress in the ref
    /// parameters. The header row is drawn on every page. While fillCount is false, rows of data
    /// are drawn. In the second phase, rows of packed are drawn while i runs on from data's row
    /// count up to twice that, so packed needs at least as many rows as data. Each cell is
    /// cellWidth wide and cellHeight tall.
    /// </summary>
    private static void PrintPageSupply(ref int pageNo, ref int pointer, StringFormat drawFormat, string[,] data, string[,] packed, ref int i, PrintPageEventArgs e, Font printFont, int x, int y, int cellWidth, int cellHeight, ref bool fillCount)
    {
        // Draw Header
        e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(x, y, cellWidth, cellHeight));
        e.Graphics.DrawRectangle(Pens.Black, x, y, cellWidth, cellHeight);
        e.Graphics.DrawString(LocalizedText.LocalizedString059(), printFont, Brushes.Black, new RectangleF(x, y, cellWidth, cellHeight), drawFormat);

        e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(x + cellWidth, y, cellWidth, cellHeight));
        e.Graphics.DrawRectangle(Pens.Black, x + cellWidth, y, cellWidth, cellHeight);
        e.Graphics.DrawString(LocalizedText.LocalizedString058(), printFont, Brushes.Black, new RectangleF(x + cellWidth, y, cellWidth, cellHeight), drawFormat);

        // Draw Row
        if (!fillCount)
        {
            // pointer restarts at y on every page, while i carries over between calls, so each
            // page resumes at the next unprinted row.
            pointer = y;
            while (i < data.GetLength(0))
            {
                // The bottom check runs before a row is added, so the last row may start up to
                // cellHeight below the margin. For example, with cellHeight 30 and Bottom 1000, a row
                // starting at 990 is moved to 1020 and still drawn.
                if (pointer > e.MarginBounds.Bottom)
                {
                    pointer = y;
                    e.HasMorePages = true;
                    return;
                }
                else
                {
                    // pointer moves down before drawing, so the first row sits one cellHeight
                    // below the header: with y 0 and cellHeight 30, the header covers 0 to 30 and
                    // the first row starts at 30.
                    pointer = pointer + cellHeight;

                    e.Graphics.DrawRectangle(Pens.Black, x, pointer, cellWidth, cellHeight);
                    e.Graphics.DrawString(data[i, 0], printFont, Brushes.Black, new RectangleF(x, pointer, cellWidth, cellHeight), drawFormat);

                    e.Graphics.DrawRectangle(Pens.Black, x + cellWidth, pointer, cellWidth, cellHeight);
                    e.Graphics.DrawString(data[i, 1], printFont, Brushes.Black, new RectangleF(x + cellWidth, pointer, cellWidth, cellHeight), drawFormat);

                    i++;

                    // After the last data row, the method asks for another page so that the second
                    // list starts on a fresh page. i now equals the row count; with 10 rows i is
                    // 10, which is where the second phase begins.
                    if (i == data.GetLength(0))
                    {
                        e.HasMorePages = true;
                        fillCount = true;
                        return;
                    }
                }
            }
        }
        else
        {
            pointer = y;
            // If data has no rows, the first phase never sets fillCount or HasMorePages, so the
            // job ends after one page that holds only the header. Once i reaches twice the row
            // count, the loop exits without requesting another page, which ends the job.
            while (i < data.GetLength(0) * 2)
            {
                if (pointer > e.MarginBounds.Bottom)
                {
                    pageNo = x;
                    pointer = y;
                    e.HasMorePages = true;
                    return;
                }
                else
                {
                    // Maps i back into packed: with 10 data rows, i of 13 reads row 3 of packed.
                    int j = i - data.GetLength(0);

                    pointer = pointer + cellHeight;

                    e.Graphics.DrawRectangle(Pens.Black, x, pointer, cellWidth, cellHeight);
                    e.Graphics.DrawString(packed[j, 0], printFont, Brushes.Black, new RectangleF(x, pointer, cellWidth, cellHeight), drawFormat);

                    e.Graphics.DrawRectangle(Pens.Black, x + cellWidth, pointer, cellWidth, cellHeight);
                    e.Graphics.DrawString(packed[j, 1], printFont, Brushes.Black, new RectangleF(x + cellWidth, pointer, cellWidth, cellHeight), drawFormat);

                    i++;
                }
            }
        }
    }

    /// <summary>
    /// This also fires when the selection is cleared, so ResetTextBoxContents runs before the
    /// empty-selection return.
    /// </summary>
    private void listView_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The earlier highlighting is reset before the empty-selection check, so clearing the
        // selection also clears it.
        SharedState.mainWindow.ResetTextBoxContents();

        if (listView.SelectedItems.Count == 0) return;

        string text = listView.SelectedItems[0].Text;
        if (text == null) return;

        // Escaping makes the word match literally: "a.b" matches only that text and not "axb".
        string escaped_text = Regex.Escape(text);

        // The search returns a list of integers, which is passed on to SetActiveParagraphIndex.
        List<int> wl_list = new SearchWord(
            SharedState.mainWindow.GetDescription(),
            SearchWord.SearchType.Regex
            ).Execute(escaped_text);

        var manager = SharedState.mainWindow.descriptionBox;
        manager.SetActiveParagraphIndex(SharedState.mainWindow.GetDescription(), wl_list);

        Language lang = SharedState.mainWindow.GetDescription().Language;
        // Only the two listed languages get a highlight, and only English ignores case; for any
        // other language the paragraphs are still marked but nothing is highlighted.
        switch (lang)
        {
            case Language.Japanease:
                manager.SetHighlight(new[] { escaped_text }, SearchWord.SearchType.Regex, RegexOptions.Multiline);
                break;

            case Language.English:
                manager.SetHighlight(new[] { escaped_text }, SearchWord.SearchType.Regex, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                break;
        }
    }

    private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
    {
        // A click on the current column flips its order, and a click on another column switches to
        // that column in ascending order. After Reload, clicking column 0 gives ascending;
        // clicking column 1 gives column 1 ascending.
        if (e.Column == this.columnSorter.GetSortColumn())
        {
            this.columnSorter.SetSortOrder(this.columnSorter.GetSortOrder() == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
        }
        else
        {
            this.columnSorter.SetSortColumn(e.Column);
            this.columnSorter.SetSortOrder(SortOrder.Ascending);
        }

        listView.Sort();
    }

    private void toolStripButtonCopy_Click(object sender, EventArgs e)
    {
        var sb = new StringBuilder();
        sb.AppendLine(LocalizedText.LocalizedString046());
        // Writes the raw Frequency value, not the bar, in the shared list's current order rather
        // than the list view's sort order. After a print that order is by word.
        SharedState.results.WordFrequencyList.list.ForEach(
            w => sb.AppendLine(w.Text + "\t" + w.Frequency)
            );
        Clipboard.SetText(sb.ToString());
    }

    private void toolStripButtonPrint_Click(object sender, EventArgs e)
    {
        var fl = SharedState.results.WordFrequencyList;
        int pageNo = 0;
        int pointer = 0;
        StringFormat drawFormat = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };

        try
        {
            // Both arrays are copied out before printing starts. The shared list is left sorted by
            // word afterwards, which also changes the order the copy button uses.
            fl.SortByFrequency();
            string[,] freqData = fl.GetListArray();

            fl.SortByWord();
            string[,] wordData = fl.GetListArray();

            PrintDocument doc = new PrintDocument();
            // i and fillCount are captured by the handler so that progress carries across
            // PrintPage calls. Each click creates fresh counters, so every print starts from the
            // first row.
            int i = 0;
            bool fillCount = false;
            doc.PrintPage += delegate (object s, PrintPageEventArgs pe)
            {
                // Every page gets a new 12-point font and a fixed layout of two 200-wide columns
                // with 30-high rows, drawn from the page origin at 0,0, while the page-break test
                // uses MarginBounds.Bottom.
                PrintPageSupply(ref pageNo, ref pointer, drawFormat, wordData, freqData, ref i, pe, new Font("MS Mincho", 12), 0, 0, 200, 30, ref fillCount);
            };

            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.UseEXDialog = true;
                dlg.Document = doc;
                // Only OK starts printing; a cancel still reaches the finally block.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    doc = dlg.Document;
                    doc.Print();
                }
            }
        }
        finally
        {
            // Print returns after all pages have been produced, so the format is disposed only
            // after the last PrintPage call. It is disposed even if sorting or the dialog throws.
            if (drawFormat != null) drawFormat.Dispose();
        }
    }

    /// <summary>
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(WordFrequencyPanel));
        this.listView = new System.Windows.Forms.ListView();
        this.pageColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.countColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.toolStrip = new System.Windows.Forms.ToolStrip();
        this.label = new System.Windows.Forms.ToolStripLabel();
        this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
        this.toolStripButtonToClip = new System.Windows.Forms.ToolStripButton();
        this.toolStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // listView
        // 
        this.listView.AllowColumnReorder = true;
        this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.pageColumnHeader,
        this.countColumnHeader});
        resources.ApplyResources(this.listView, "listView");
        this.listView.FullRowSelect = true;
        this.listView.GridLines = true;
        this.listView.HideSelection = false;
        this.listView.MultiSelect = false;
        this.listView.Name = "listView";
        this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.listView.UseCompatibleStateImageBehavior = false;
        this.listView.View = System.Windows.Forms.View.Details;
        this.listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
        this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
        // 
        // pageColumnHeader
        // 
        resources.ApplyResources(this.pageColumnHeader, "pageColumnHeader");
        // 
        // countColumnHeader
        // 
        resources.ApplyResources(this.countColumnHeader, "countColumnHeader");
        // 
        // toolStrip
        // 
        this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.label,
        this.toolStripButtonPrint,
        this.toolStripButtonToClip});
        resources.ApplyResources(this.toolStrip, "toolStrip");
        this.toolStrip.Name = "toolStrip";
        // 
        // label
        // 
        this.label.Name = "label";
        resources.ApplyResources(this.label, "label");
        // 
        // toolStripButtonPrint
        // 
        this.toolStripButtonPrint.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        resources.ApplyResources(this.toolStripButtonPrint, "toolStripButtonPrint");
        this.toolStripButtonPrint.Name = "toolStripButtonPrint";
        this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
        // 
        // toolStripButtonToClip
        // 
        this.toolStripButtonToClip.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        resources.ApplyResources(this.toolStripButtonToClip, "toolStripButtonToClip");
        this.toolStripButtonToClip.Name = "toolStripButtonToClip";
        this.toolStripButtonToClip.Click += new System.EventHandler(this.toolStripButtonCopy_Click);
        // 
        // WordFrequencyPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.listView);
        this.Controls.Add(this.toolStrip);
        this.Name = "FrequencyListForm";
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
