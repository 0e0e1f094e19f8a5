/*
 * Builds the main window's contents and drives the load, check and display cycle. Text arrives
 * from the Open menu, the paste menu or the clipboard timer and goes through
 * LoadSpecificationAsync, which strips comments and parses it into a Description on a pool thread.
 * RecheckAsync then replaces SharedState.results and runs the check steps. ShowResults turns the
 * results into rows whose Tag carries the words and paragraphs to mark, and selecting a row
 * highlights them in descriptionBox. The loading flag is shared by RecheckAsync and the clipboard
 * poll, so both are skipped while a check is running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVNELOR;
using EVNELOR.Action;
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;

/// <summary>
/// メイン画面の中身：メニュー（ファイル・ツール・ヘルプ）、本文表示、結果一覧と結果ページ、ステータスバー
/// </summary>
public partial class AppContext
{
    /// <summary>
    /// One row per finding. Each row's Tag is a ResultMark that MarkSelectedResult casts back, so
    /// rows must only be added through AddRow.
    /// </summary>
    private readonly ListView resultList = new ListView();
    private readonly WordFrequencyPanel wordFrequencyPage = new WordFrequencyPanel();
    private readonly SupportCheckPanel supportCheckPage = new SupportCheckPanel();
    /// <summary>
    /// This is a Windows Forms timer, so Tick and the clipboard reads in PollClipboardAsync run on
    /// the UI thread once a second.
    /// </summary>
    private readonly Timer clipboardTimer = new Timer { Interval = 1000 };
    /// <summary>
    /// The last clipboard text seen by the poll. It starts as null, so the first text found is
    /// always treated as new.
    /// </summary>
    private string lastClipboardText;
    /// <summary>
    /// True while RecheckAsync runs. PollClipboardAsync and RecheckAsync both return at once when
    /// it is set.
    /// </summary>
    private bool loading;

    /// <summary>結果一覧の行：選ぶと本文でこの語と段落を強調する</summary>
    private sealed class ResultMark
    {
        /// <summary>
        /// Words to highlight with an AND search. AddRow has already dropped null and empty
        /// entries.
        /// </summary>
        public string[] Words;
        /// <summary>
        /// Paragraph numbers made active in descriptionBox. The same list is shown, comma-joined,
        /// in the 段落 column.
        /// </summary>
        public List<int> Paragraphs;
    }

    /// <summary>
    /// The constructor must create descriptionBox, Progress and StatusBar before calling this,
    /// because this method places them into the layout.
    /// </summary>
    private void InitializeWindow()
    {
        Text = "EVNELOR";
        // 前回の位置と大きさ（CenteredToolForm もこの矩形の中央に出る）
        var gui = SharedState.Config.GUIConfig;
        gui.ComplimentStartInfoIfNull();
        StartPosition = FormStartPosition.Manual;
        var at = new Point(gui.startPoint[0], gui.startPoint[1]);
        // A saved position is used only if ScreenHelper finds it visible, so the window does not
        // open off screen. The size is restored either way.
        if (ScreenHelper.IsVisibleOnScreen(at)) Location = at;
        Size = new Size(gui.startSize[0], gui.startSize[1]);

        // メニュー
        var menu = new MenuStrip();
        var file = new ToolStripMenuItem("ファイル(&F)");
        file.DropDownItems.Add(new ToolStripMenuItem("開く(&O)...", null, (s, e) => OpenSpecificationFile(), Keys.Control | Keys.O));
        file.DropDownItems.Add(new ToolStripMenuItem("貼り付けて読み込む(&V)", null, (s, e) => PasteSpecification(), Keys.Control | Keys.Shift | Keys.V));
        file.DropDownItems.Add(new ToolStripSeparator());
        file.DropDownItems.Add(new ToolStripMenuItem("終了(&X)", null, (s, e) => Close()));
        var tools = new ToolStripMenuItem("ツール(&T)");
        tools.DropDownItems.Add(ToolItem("請求項ツリー", () => new ClaimTreeForm(this)));
        tools.DropDownItems.Add(ToolItem("符号の重複", () => new DuplicateSymbolForm(this)));
        tools.DropDownItems.Add(ToolItem("「* 」行の一覧", () => new MatchListForm(this)));
        tools.DropDownItems.Add(ToolItem("覚書", () => new MemoViewerForm(this)));
        tools.DropDownItems.Add(ToolItem("符号名のワンクリック置換", () => new RewriteForm(this)));
        tools.DropDownItems.Add(ToolItem("符号の検索・翻訳・置換", () => new SymbolSearchDialog(this)));
        tools.DropDownItems.Add(ToolItem("正規表現検索の結果", () => new SearchResultsPanel(this)));
        tools.DropDownItems.Add(ToolItem("背景技術の符号", () => new SymbolListPanel(this)));
        tools.DropDownItems.Add(ToolItem("関連する実施形態", () => new UnitSearchPanel(this)));
        tools.DropDownItems.Add(new ToolStripSeparator());
        // The settings and license dialogs are modal and disposed when closed, unlike the tool
        // windows.
        tools.DropDownItems.Add(new ToolStripMenuItem("設定(&S)...", null, (s, e) => { using (var d = new SettingsDialog()) d.ShowDialog(this); }));
        tools.DropDownItems.Add(new ToolStripMenuItem("ライセンス認証(&L)...", null, (s, e) => { using (var d = new GALNOTO.Auth.GUI.FormAuth()) d.ShowDialog(this); }));
        var help = new ToolStripMenuItem("ヘルプ(&H)");
        help.DropDownItems.AddRange(new ToolMenuBuilder().CreateMenuItems());
        menu.Items.AddRange(new ToolStripItem[] { file, tools, help });
        MainMenuStrip = menu;

        // ツールバー：チェック実行と符号リストのコピー
        var toolbar = new ToolStrip();
        // Reruns the checks on the already loaded Description without parsing it again. It does
        // nothing when no document is loaded or a check is running.
        toolbar.Items.Add(new ToolStripButton("チェック", null, async (s, e) => await RecheckAsync()) { Name = "checkButton" });
        var symbolCopy = new ToolStripSplitButton("符号リストをコピー") { Name = "symbolCopyButton" };
        // Clicking the main part of the split button opens the same drop-down as the arrow.
        symbolCopy.ButtonClick += (s, e) => symbolCopy.ShowDropDown();
        // Constructed only for its effect on symbolCopy; the instance is not kept.
        new SymbolCopyMenu(symbolCopy);
        toolbar.Items.Add(symbolCopy);

        // 本文表示とそのメニュー
        descriptionBox.Dock = DockStyle.Fill;
        var general = SharedState.Config.GeneralConfig;
        // The configured font is applied only when a font name is set. Otherwise descriptionBox
        // keeps its own font.
        if (!string.IsNullOrEmpty(general.FontAzuki)) descriptionBox.Font = new Font(general.FontAzuki, general.FontAzukiSize);
        var textMenu = new ContextMenuStrip();
        textMenu.Items.AddRange(new ContextMenuBuilder().BuildMenuItems());
        textMenu.Items.AddRange(new ContextMenuBuilder2().CreateMenuItems());
        descriptionBox.ContextMenuStrip = textMenu;

        // 結果一覧と結果ページ
        resultList.Dock = DockStyle.Fill;
        resultList.View = View.Details;
        resultList.FullRowSelect = true;
        // HideSelection set to false keeps the selected row visible while focus is in
        // descriptionBox.
        resultList.HideSelection = false;
        // Only one row can be selected, since MarkSelectedResult marks only the first selected
        // row.
        resultList.MultiSelect = false;
        resultList.Columns.Add("種別", 110);
        resultList.Columns.Add("項目", 160);
        resultList.Columns.Add("内容", 220);
        resultList.Columns.Add("段落", 80);
        // This event also fires when a row is deselected; MarkSelectedResult returns when nothing
        // is selected.
        resultList.SelectedIndexChanged += (s, e) => MarkSelectedResult();
        wordFrequencyPage.Dock = DockStyle.Fill;
        supportCheckPage.Dock = DockStyle.Fill;
        var pages = new TabControl { Dock = DockStyle.Fill };
        pages.TabPages.Add(Page("結果", resultList));
        pages.TabPages.Add(Page("単語頻度", wordFrequencyPage));
        pages.TabPages.Add(Page("サポート要件", supportCheckPage));

        var split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 560 };
        split.Panel1.Controls.Add(descriptionBox);
        split.Panel2.Controls.Add(pages);

        var status = new StatusStrip();
        status.Items.Add(Progress);
        status.Items.Add(Progress.Label);
        status.Items.Add(StatusBar);

        // WinForms docks the last-added controls first, so the order matters. The status strip and
        // menu take the bottom and top edges, the toolbar docks under the menu, and the split
        // fills what is left.
        Controls.Add(split);
        Controls.Add(toolbar);
        Controls.Add(menu);
        Controls.Add(status);

        // クリップボードからの自動入力
        clipboardTimer.Tick += async (s, e) => await PollClipboardAsync();
        clipboardTimer.Start();
        // 閉じずに破棄されたとき（テストなど）も止める：止めないと破棄後も読み込みを始める
        Disposed += (s, e) => clipboardTimer.Dispose();
        // The poll is stopped before saving so that no load starts during shutdown. Window bounds
        // are stored only in the normal state, so a maximized or minimized size never replaces the
        // last normal one.
        FormClosing += (s, e) =>
        {
            clipboardTimer.Stop();
            if (WindowState == FormWindowState.Normal)
            {
                gui.startPoint = new[] { Left, Top };
                gui.startSize = new[] { Width, Height };
            }
            LicenseGuard.SaveAllData();
        };
    }

    private static TabPage Page(string title, Control content)
    {
        var page = new TabPage(title);
        page.Controls.Add(content);
        return page;
    }

    /// <summary>
    /// Every click calls create, so each click opens a new modeless window owned by the main
    /// window. Several windows of the same tool can be open at once.
    /// </summary>
    private ToolStripMenuItem ToolItem(string text, Func<Form> create)
    {
        return new ToolStripMenuItem(text, null, (s, e) => create().Show(this));
    }

    /// <summary>本文を検索して強調する（サポート要件の表から）</summary>
    public void FindSearch(string pattern, SearchWord.SearchType type, RegexOptions options)
    {
        // The reset clears earlier highlights, so only this pattern ends up marked.
        ResetTextBoxContents();
        descriptionBox.SetHighlight(new[] { pattern }, type, options);
    }

    private async void OpenSpecificationFile()
    {
        using (var dialog = new OpenFileDialog { Filter = "テキスト (*.txt)|*.txt|すべてのファイル (*.*)|*.*" })
        {
            // Cancelling leaves the loaded document untouched.
            if (dialog.ShowDialog(this) != DialogResult.OK) return;
            await LoadSpecificationAsync(File.ReadAllText(dialog.FileName));
        }
    }

    private async void PasteSpecification()
    {
        // Nothing happens when the clipboard holds no text.
        if (!Clipboard.ContainsText()) return;
        await LoadSpecificationAsync(Clipboard.GetText());
    }

    /// <summary>自動入力が有効なら、新しくコピーされた文字列を読み込む</summary>
    private async Task PollClipboardAsync()
    {
        var general = SharedState.Config.GeneralConfig;
        // These settings are read on every tick, so changing them takes effect within a second.
        if (!general.EnableAutoInput || general.DisableClipboardViewer || loading) return;
        if (!Clipboard.ContainsText()) return;
        string text = Clipboard.GetText();
        // Text that stays on the clipboard is loaded only once, not on every tick.
        if (text == lastClipboardText) return;
        // The text is recorded before the skip test, so text rejected by ContentChecker is not
        // tested again on every tick.
        lastClipboardText = text;
        if (ContentChecker.ShouldSkipContent(text)) return;
        await LoadSpecificationAsync(text);
    }

    /// <summary>
    /// 明細書を読み込む：コメント等を除き、解析して表示し、チェックを走らせて結果を並べる
    /// </summary>
    public async Task LoadSpecificationAsync(string raw)
    {
        var general = SharedState.Config.GeneralConfig;
        // Cleanup runs on the raw input in this order: first comments are removed according to the
        // four settings, then the PDF and J-PlatPat trims are applied.
        var input = new InputData(raw);
        input.DeleteComments(general.EnableComment, general.EnableCommentAboveDescriptionTitle, general.EnableCommentAfteDoubleSlash, general.EnableCommentAfterParagraphNumber);
        input.TrimAutomaticallyForPDF();
        input.TrimAutomaticallyForJPlatPat();
        // These static switches are set before the Description is built, so any parsing during
        // construction sees the current settings.
        ClaimCollection.RegardDoubleSlashAsComment = general.EnableToRegardDoubleSlashAsComment;
        ClaimCollection.RegardBracketAsComment = general.EnableToRegardBracketAsComment;

        Progress.Report(10, "解析しています");
        // Copied to a local so the pool-thread lambda captures a plain string.
        string text = input.Text;
        // Parsing runs on a pool thread so the window stays responsive. The field is assigned
        // after the await resumes.
        description = await Task.Run(() => new Description(text, SharedState.FilePaths.dictionaryPath, SharedState.FilePaths.patternsPath, SharedState.FilePaths.rulesPath));
        // The plain text is shown before checking begins, so it can be read while the checks run.
        descriptionBox.SetTeXLine(description.Text);
        await RecheckAsync();
    }

    /// <summary>読み込んだ明細書のチェックをやり直し、結果を並べる</summary>
    public async Task RecheckAsync()
    {
        // The flag is set before the first await, so a second click or clipboard tick cannot start
        // another run.
        if (description == null || loading) return;
        loading = true;
        // A fresh Results replaces the old one, so findings from an earlier document or run never
        // mix in with the new ones.
        SharedState.results = new Results();
        Progress.Report(60, "チェックしています");
        try
        {
            await CheckRunner.RunLanguageChecksAsync();
            // Japanese documents get the extra checks and the request form check. Any other
            // language gets only the final check after the language checks.
            if (description.Language == Language.Japanease)
            {
                await CheckRunner.RunExtraChecksAsync();
                await CheckRunner.RunRequestFormCheckAsync();
            }
            else
            {
                await CheckRunner.RunFinalCheckAsync();
            }
            Progress.Report(100, "チェックが終わりました");
        }
        catch (Exception ex)
        {
            // A failure is logged and its message is left in the progress label. The finally block
            // still clears loading, so later rechecks and the clipboard poll are not blocked.
            ErrorLogger.Write(ex, 0, "check");
            Progress.Report(100, ex.Message);
        }
        finally
        {
            loading = false;
        }
        // This runs even after a failure and shows whatever the checks stored before it.
        ShowResults();
    }

    /// <summary>SharedState.results を結果一覧と結果ページに並べる</summary>
    private void ShowResults()
    {
        var r = SharedState.results;
        // BeginUpdate and EndUpdate stop the list from redrawing for every added row.
        resultList.BeginUpdate();
        resultList.Items.Clear();
        AddItems("誤記", r.誤記List);
        AddItems("表記のゆらぎ", r.表記のゆらぎList);
        AddItems("請求項のNG語", r.ClaimNGWordList);
        // A null list is read as empty, so a check that did not run adds no rows.
        foreach (var item in r.ClaimCheckList ?? new List<EVNELOR.Data.Claims.CheckResultItem>())
        {
            foreach (var c in item.CheckResultList.List)
            {
                AddRow("請求項チェック", item.headerTitle, c.Element + " " + c.Comment, new[] { c.Element }, new List<int>());
            }
        }
        foreach (var d in r.ClaimDependencyEnList ?? new List<ListViewItemMock>())
        {
            AddRow("従属関係", string.Join(" ", d.item2), d.dependType.ToString(), new string[0], new List<int>());
        }
        foreach (var s in r.SymbolList.SNList)
        {
            // The highlighted word is the name joined to the symbol. For example, name ボルト with
            // symbol 10 gives ボルト10.
            AddRow("符号", s.SymbolRaw, s.Name, new[] { s.Name + s.SymbolRaw }, s.ParagraphNumbers ?? new List<int>());
        }
        AddItems("符号抜け", r.符号抜けList);
        AddParagraphNumbers(r.NumbersCheckResult.InParagraphs);
        AddFoundNumbers("番号（請求項）", r.NumbersCheckResult.InClaims);
        AddFoundNumbers("番号（図・表）", r.NumbersCheckResult.Misc);
        AddItems("願書", r.RequestFormCheckList);
        resultList.EndUpdate();

        // Both pages are cleared and reloaded after every check, right after the list is rebuilt.
        wordFrequencyPage.ClearAll();
        wordFrequencyPage.Reload();
        supportCheckPage.ClearAll();
        supportCheckPage.Reload();
    }

    private void AddItems(string kind, List<VariousItem> items)
    {
        foreach (var v in items ?? new List<VariousItem>())
        {
            AddRow(kind, v.Item, v.DisplayName, new[] { v.Item }, v.ParagraphNumbers ?? new List<int>());
        }
    }

    /// <summary>連番から外れた段落番号（Number）を、その番号が始める段落とともに並べる</summary>
    private void AddParagraphNumbers(List<EVNELOR.Action.CheckNumbers.CheckNumberResult> numbers)
    {
        // 本文の段落番号の印は一度だけ探す
        var markers = Regex.Matches(description.Text, Description.ParagraphMarker).Cast<Match>().ToList();
        // Each number becomes a row pointing at the paragraph that its marker starts.
        foreach (var n in numbers ?? new List<EVNELOR.Action.CheckNumbers.CheckNumberResult>())
        {
            AddRow("番号（段落）", n.Number.ToString(), "段落番号が連番になっていません", new string[0], new List<int> { ParagraphStartingAt(markers, n.Index) });
        }
    }

    /// <summary>本文の位置 at の段落番号が始める段落（Description と同じく最初の段落番号から一つずつ数える）</summary>
    private static int ParagraphStartingAt(List<Match> markers, int at)
    {
        // Counts markers, not the numbers printed in them. The first four digits of the first
        // marker give the start, and each marker before at adds one. If ToInt gives 1 and two
        // markers lie before at, the result is 3. With no markers the result is 0.
        return markers.Count == 0 ? 0 : EVNELOR.Extensions.StringExtensions.ToInt(Regex.Match(markers[0].Value, @"\d{4}").Value) + markers.Count(m => m.Index < at);
    }

    /// <summary>見つかった番号（昇順）を一行に並べる：抜けは番号の飛びとして見える</summary>
    private void AddFoundNumbers(string kind, List<EVNELOR.Action.CheckNumbers.CheckNumberResult> numbers)
    {
        if (numbers == null || numbers.Count == 0) return;
        // For example, numbers 1, 2 and 4 show as 1,2,4.
        AddRow(kind, string.Join(",", numbers.Select(n => n.Number)), "見つかった番号", new string[0], new List<int>());
    }

    private void AddRow(string kind, string item, string message, string[] words, List<int> paragraphs)
    {
        // A null item or message shows as empty. The paragraph column is empty when the list is
        // empty.
        var row = new ListViewItem(new[] { kind, item ?? string.Empty, message ?? string.Empty, string.Join(",", paragraphs) });
        // Empty words are dropped so the highlight never receives an empty pattern.
        row.Tag = new ResultMark { Words = words.Where(w => !string.IsNullOrEmpty(w)).ToArray(), Paragraphs = paragraphs };
        resultList.Items.Add(row);
    }

    /// <summary>選んだ結果の段落と語を本文で強調する</summary>
    private void MarkSelectedResult()
    {
        if (resultList.SelectedItems.Count == 0) return;
        // This cast holds because AddRow is the only place where rows are created.
        var mark = (ResultMark)resultList.SelectedItems[0].Tag;
        // The reset clears earlier marks before the paragraph and the words are applied.
        ResetTextBoxContents();
        descriptionBox.SetActiveParagraphIndex(description, mark.Paragraphs);
        descriptionBox.SetHighlight(mark.Words, SearchWord.SearchType.AND, RegexOptions.None);
    }
}
