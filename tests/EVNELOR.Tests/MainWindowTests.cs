// Main window (jobs A1, A2, B1-B9): the window as AppShutdown.Run creates it, loading a specification, its result lists,
// the result pages and menus. Runs under Xvfb (htest.sh).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EVNELOR;
using EVNELOR.Data;
using EVNELOR.Data.Result;
using Xunit;

/// <summary>
/// Tests in the Forms collection run one at a time, because they share static SharedState, the
/// clipboard and Application.OpenForms.
/// </summary>
[Collection("Forms")]
public class MainWindowTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each test gets its own folder and its own
    /// window.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "maintests-" + Guid.NewGuid().ToString("N"));
    private readonly AppContext main;
    /// <summary>
    /// The global config paths are saved here so that Dispose can restore them for other tests.
    /// </summary>
    private readonly string oldSettingPath = GALNOTO.Config.Config.SettingPath;
    private readonly string oldConfigFilePath = GALNOTO.Config.Config.ConfigFilePath;

    public MainWindowTests()
    {
        Directory.CreateDirectory(dir);
        // Before anything touches SharedState: its static fields read the settings folder (Mono may run
        // that initializer when a method using SharedState is compiled, hence the separate method below).
        GALNOTO.Config.Config.SettingPath = dir + Path.DirectorySeparatorChar;
        // The config written when the window closes goes to this file inside the temporary folder.
        GALNOTO.Config.Config.ConfigFilePath = Path.Combine(dir, "license.json");
        main = Start(dir);
    }

    /// <summary>
    /// NoInlining keeps the body of Start out of the constructor, so SharedState is first touched
    /// only after the settings paths have been set.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static AppContext Start(string dir)
    {
        // Both log files are placed inside the temporary folder, which Dispose deletes.
        SharedState.LogPath = Path.Combine(dir, "history.txt");
        SharedState.logFilePath = Path.Combine(dir, "log.txt");
        SharedState.Config = GALNOTO.Config.Config.Load();
        // Program.SetDefaultCI の一部：フォントの既定値
        SharedState.Config.GeneralConfig.ComplementFontInfoIfNull(Control.DefaultFont.Name, Control.DefaultFont.Size);
        SharedState.results = new Results();
        var window = new AppContext();
        SharedState.mainWindow = window;
        // The window is shown so that its controls are created and its event handlers run, as they
        // do in the program.
        window.Show();
        return window;
    }

    public void Dispose()
    {
        // The forms are copied to a list first, because disposing a form removes it from OpenForms
        // while the loop is running.
        foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        GALNOTO.Config.Config.SettingPath = oldSettingPath;
        GALNOTO.Config.Config.ConfigFilePath = oldConfigFilePath;
        // An IOException, for example from a file still held open, leaves the folder in place
        // without failing the test.
        try { Directory.Delete(dir, true); } catch (IOException) { }
    }

    private static string Spec(string name)
    {
        return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(MainWindowTests).Assembly.Location), "data", name));
    }

    private void Load(string text)
    {
        var t = main.LoadSpecificationAsync(text);
        var until = DateTime.Now.AddSeconds(60);
        // The message loop is pumped while loading runs, because its continuations run on the UI
        // thread. The wait is capped at 60 seconds.
        while (!t.IsCompleted && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(10); }
        // GetResult rethrows any exception that occurred during loading.
        t.GetAwaiter().GetResult();
        Application.DoEvents();
    }

    /// <summary>
    /// The search is depth-first in control order and returns the first match, or null when there
    /// is none.
    /// </summary>
    private static T Find<T>(Control root, Func<T, bool> match) where T : class
    {
        foreach (Control c in root.Controls)
        {
            if (c is T hit && match(hit)) return hit;
            var inner = Find(c, match);
            if (inner != null) return inner;
        }
        return null;
    }

    /// <summary>
    /// All ToolStrips under root are collected, and their items are flattened together with every
    /// nested drop-down item.
    /// </summary>
    private static IEnumerable<ToolStripItem> Items(Control root)
    {
        var strips = new List<ToolStrip>();
        void Walk(Control c) { if (c is ToolStrip s) strips.Add(s); foreach (Control k in c.Controls) Walk(k); }
        Walk(root);
        IEnumerable<ToolStripItem> Flat(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Flat(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
        return strips.SelectMany(s => Flat(s.Items));
    }

    [Fact]
    public void ClosingTheWindowSavesSettingsAndHistory()
    {
        // The settings folder starts empty, so the config reports a first boot.
        Assert.True(SharedState.Config.IsFirstBoot);
        main.History.Add("歯車");
        main.History.Add("軸");
        main.Size = new System.Drawing.Size(900, 650);
        // Closing the window writes both the config and the search history.
        main.Close();

        Assert.True(File.Exists(GALNOTO.Config.Config.ConfigFilePath));
        // The history file lists the words in the order they were added.
        Assert.Equal(new[] { "歯車", "軸" }, File.ReadAllLines(SharedState.LogPath));
        var saved = GALNOTO.Config.Config.Load();
        Assert.False(saved.IsFirstBoot);
        // The size saved is the size the window had when it closed.
        Assert.Equal(new[] { 900, 650 }, saved.GUIConfig.startSize);
    }

    [Fact]
    public void LoadingASpecificationShowsItAndFillsTheResultLists()
    {
        Load(Spec("ja_spec.txt"));

        var d = main.GetDescription();
        Assert.NotNull(d);
        Assert.Equal(EVNELOR.Data.Descriptions.Language.Japanease, d.Language);
        Assert.Contains("半導体装置", main.descriptionBox.Text);
        Assert.NotEmpty(SharedState.results.WordFrequencyList.list);
        Assert.NotNull(SharedState.results.NumbersCheckResult.InParagraphs);
        // 請求項チェック・符号抜けはライセンスで開放される機能：ライセンスなしでは走らない
        Assert.Empty(SharedState.results.ClaimCheckList);
        Assert.Empty(SharedState.results.符号抜けList);

        // The result list is found as the first ListView with four columns.
        var results = Find<ListView>(main, l => l.Columns.Count == 4);
        var rows = results.Items.Cast<ListViewItem>().ToList();
        // For 符号 rows, SubItems[2] holds the name. Both sides are sorted, so the row order does
        // not matter.
        Assert.Equal(new[] { "基板", "電極", "放熱板", "半導体装置" }.OrderBy(x => x), rows.Where(r => r.Text == "符号").Select(r => r.SubItems[2].Text).OrderBy(x => x));
        // 【提出書類】の国際特許分類が「１～４文字　／」の形でない
        Assert.Equal("Ｈ０１Ｌ　２３／３６", rows.Single(r => r.Text == "願書").SubItems[1].Text);
        // 番号：正しい明細書では段落番号の誤りはなく、請求項の番号は見つかった順に一行で並ぶ
        Assert.DoesNotContain(rows, r => r.Text == "番号（段落）");
        // The claim numbers are joined with commas in the order they were found.
        Assert.Equal("1,2,3", rows.Single(r => r.Text == "番号（請求項）").SubItems[1].Text);

        // 結果を選ぶと本文のその箇所に印が付く
        rows.Single(r => r.Text == "符号" && r.SubItems[2].Text == "基板").Selected = true;
        // DoEvents lets the selection handler apply its marks before they are read.
        Application.DoEvents();
        var doc = main.descriptionBox.GetDocument();
        int at = doc.Text.IndexOf("基板１０", StringComparison.Ordinal);
        // The chosen sign is marked Keyword, other signs in the same paragraph are marked
        // Keyword3, and 前記基板上, which has no sign, stays Normal.
        Assert.Equal(Sgry.Azuki.CharClass.Keyword, doc.GetCharClass(at));
        Assert.Equal(Sgry.Azuki.CharClass.Keyword3, doc.GetCharClass(doc.Text.IndexOf("電極２０", StringComparison.Ordinal)));   // 同じ段落
        Assert.Equal(Sgry.Azuki.CharClass.Normal, doc.GetCharClass(doc.Text.IndexOf("前記基板上", StringComparison.Ordinal)));
    }

    [Fact]
    public void AMissingParagraphNumberIsShownWithItsParagraph()
    {
        // Removing 【０００５】 together with its newline makes the numbering jump from ４ to ６.
        Load(Spec("ja_spec.txt").Replace("【０００５】\n", string.Empty));

        var results = Find<ListView>(main, l => l.Columns.Count == 4);
        var row = results.Items.Cast<ListViewItem>().Single(r => r.Text == "番号（段落）");
        // 【０００６】が【０００４】の次：その段落（５番目の段落番号が始める段落）とともに示す
        Assert.Equal(new[] { "6", "段落番号が連番になっていません", "5" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(c => c.Text));
    }

    [Fact]
    public void SelectingAWordFrequencyRowMarksTheWordInTheText()
    {
        Load(Spec("ja_spec.txt"));
        // Tab index 1 is taken to be the word-frequency page.
        Find<TabControl>(main, t => true).SelectedIndex = 1;
        Application.DoEvents();
        var page = Find<WordFrequencyPanel>(main, p => true);
        var list = page.GetListView();
        // The list view shows one row for each entry in the results.
        Assert.Equal(SharedState.results.WordFrequencyList.list.Count, list.Items.Count);

        var row = list.Items.Cast<ListViewItem>().First(i => i.Text == "電極");
        row.Selected = true;
        Application.DoEvents();

        var doc = main.descriptionBox.GetDocument();
        int at = doc.Text.IndexOf("電極", StringComparison.Ordinal);
        // The first 電極 in the text must be marked.
        Assert.Equal(Sgry.Azuki.CharClass.Keyword, doc.GetCharClass(at));
    }

    [Fact]
    public void SupportRowsFollowTheFilters()
    {
        Load(Spec("ja_spec.txt"));
        // The results are replaced with three hand-made rows. ClearAll and Reload then rebuild the
        // page from these rows.
        SharedState.results.SupportCheckList = new List<SupportCheckElement>
        {
            new SupportCheckElement { Element = "基板", ContainsInClaims = true, ContainsInEmbodiments = true, Result = SupportCheckElement.CheckResult.None },
            new SupportCheckElement { Element = "放熱板", ContainsInClaims = true, Result = SupportCheckElement.CheckResult.Warning },
            new SupportCheckElement { Element = "半導体装置", ContainsInClaims = true, Result = SupportCheckElement.CheckResult.Warning },
        };
        var page = Find<SupportCheckPanel>(main, p => true);
        page.ClearAll();
        page.Reload();
        var rows = Find<ListView>(page, l => true);
        Assert.Equal(3, rows.Items.Count);
        // Rows with a Warning result use the error background colour.
        Assert.Equal(main.GetHighlightColors().GetErrorBackColor(), rows.Items.Cast<ListViewItem>().First(i => i.Text == "放熱板").BackColor);

        ((ToolStripButton)Items(page).Single(i => i.Name == "onlyProblemsButton")).Checked = true;
        // The only-problems filter hides the row whose result is None. Sorting by length only
        // fixes the order for the comparison.
        Assert.Equal(new[] { "半導体装置", "放熱板" }, rows.Items.Cast<ListViewItem>().Select(i => i.Text).OrderByDescending(t => t.Length).ToArray());
        ((ToolStripTextBox)Items(page).Single(i => i.Name == "elementFilterBox")).Text = "半導体";
        // The text filter keeps rows containing the typed text, and it works together with the
        // only-problems filter.
        Assert.Equal(new[] { "半導体装置" }, rows.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
    }

    [Fact]
    public void TextMenuTransformsTheSelectionOntoTheClipboard()
    {
        Load(Spec("ja_spec.txt"));
        int at = main.descriptionBox.Text.IndexOf("半導体装置", StringComparison.Ordinal);
        // Five characters are selected, which is exactly 半導体装置.
        main.descriptionBox.Select(at, 5);
        var items = main.descriptionBox.ContextMenuStrip.Items.Cast<ToolStripItem>().ToList();
        // The submenu and the item are found by position, so reordering the menu changes what this
        // test clicks.
        var transforms = (ToolStripMenuItem)items[2];
        transforms.DropDownItems[1].PerformClick();   // 「」で囲む
        Assert.Equal("「半導体装置」", Clipboard.GetText());
    }

    [Fact]
    public void SymbolListCopyFormats()
    {
        Load(Spec("ja_spec.txt"));
        var button = (ToolStripSplitButton)Items(main).Single(i => i.Name == "symbolCopyButton");
        var list = new SymbolNameList();
        var substrate = new SymbolName("基板", "１０");
        substrate.AddParagraphNumberSafe(6);
        var electrode = new SymbolName("電極", "２０ａ");
        electrode.AddParagraphNumberSafe(6);
        electrode.AddParagraphNumberSafe(7);
        list.SNList.Add(electrode);
        list.SNList.Add(substrate);
        // The symbol list is set directly, so the copy formats work on these two hand-made
        // entries.
        SharedState.results.SymbolList = list;
        string nl = Environment.NewLine;

        // 並び: 合成, 公式, VitalG, 新, シート用
        string Copy(int index) { Clipboard.SetText("-"); button.DropDownItems[index].PerformClick(); return Clipboard.GetText(); }
        // The first four formats keep the order in which the entries were added, with 電極 first.
        Assert.Equal("２０ａ#" + nl + "１０#" + nl, Copy(0));
        Assert.Equal("２０ａ20" + nl + "１０10" + nl, Copy(1));
        Assert.Equal("20" + nl + "10" + nl, Copy(2));
        Assert.Equal("2" + nl + "1" + nl, Copy(3));
        // The sheet format orders the entries by sign, numbers them, turns full-width signs into
        // ASCII and puts a tab before the name.
        Assert.Equal("1:10\t 基板" + nl + "2:20a\t電極" + nl, Copy(4));
        Assert.Equal("LocalizedString038", Items(main).Single(i => i is AppContext.StatusView).Text);

        // 符号がないときは何も写さない（Max の空リスト例外にならない）
        SharedState.results.SymbolList = new SymbolNameList();
        // The clipboard still holds "-", so an empty list copies nothing.
        Assert.Equal("-", Copy(0));
    }

    [Fact]
    public void AutoInputLoadsNewClipboardTextOnlyWhenOn()
    {
        var general = SharedState.Config.GeneralConfig;
        // The clipboard viewer is left on so that the auto-input setting alone decides whether
        // text is loaded.
        general.DisableClipboardViewer = false;
        // 読み込みはタイマーの async void で走る：終わるまで回す（途中でやめると xunit がその完了を待ち続ける）
        void Pump(Func<bool> done) { var until = DateTime.Now.AddSeconds(30); while (!done() && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(10); } Application.DoEvents(); }

        general.EnableAutoInput = false;
        Clipboard.SetText("【請求項１】\n歯車１０を備える装置。");
        var off = DateTime.Now.AddSeconds(2.5);
        Pump(() => DateTime.Now > off);
        // After 2.5 seconds of pumping with auto input off, nothing has been loaded.
        Assert.Null(main.GetDescription());

        general.EnableAutoInput = true;
        Clipboard.SetText("【請求項１】\n軸２０を備える装置。");
        // The loop ends when the progress bar reaches 100, or after 30 seconds.
        Pump(() => main.Progress.Value == 100);
        Assert.Contains("軸２０", main.GetDescription().Text);
        Assert.Contains("軸２０", main.descriptionBox.Text);
    }

    [Fact]
    public void AltStartActionReportsAMissingTool()
    {
        var ex = Assert.ThrowsAny<Exception>(() => ModifierActions.RunAltActionAsync().GetAwaiter().GetResult());
        // Which of the two messages appears depends on which check fails first.
        Assert.True(ex.Message == "ツールがありません" || ex.Message == "移動するファイルがありません", ex.Message);

        // 版の印が合えば Tools の MoveFileGateCmd.exe を起動する（ここにはないので、その起動の誤りが返る）
        var here = Environment.CurrentDirectory;
        // Matching version files make the runner try to start the tool.
        File.WriteAllText(Path.Combine(here, "version.txt"), "1.0");
        Directory.CreateDirectory(Path.Combine(here, "update"));
        File.WriteAllText(Path.Combine(here, "update", "version.txt"), "verString1.0");
        try
        {
            // Task.Run keeps the awaited steps off the UI synchronisation context, so .Result
            // cannot deadlock on the UI thread.
            var result = System.Threading.Tasks.Task.Run(() => ProcessRunner.RunProcessAsync(dir, string.Empty, true)).Result;
            Assert.Contains("MoveFileGateCmd.exe'", result);
        }
        finally
        {
            // The files are made in the working directory, so they are removed even when the
            // assertion fails.
            File.Delete(Path.Combine(here, "version.txt"));
            Directory.Delete(Path.Combine(here, "update"), true);
        }
    }

    [Fact]
    public void HelpMenuCommandsOpenTheLicenceWizardAndTheSettingsDialog()
    {
        var opened = new List<string>();
        using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
        {
            // The dialogs are modal, so PerformClick returns only after the dialog closes. The
            // timer ticks inside the modal loop, records the dialog's type and closes it.
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f is SettingsDialog || f is GALNOTO.Auth.GUI.FormAuth).ToList())
                {
                    opened.Add(f.GetType().Name);
                    f.Close();
                }
            };
            timer.Start();
            var help = new ToolMenuBuilder().CreateMenuItems().OfType<ToolStripMenuItem>().ToList();
            // The menu items are chosen by position from the end of the list.
            help[help.Count - 3].PerformClick();
            help[help.Count - 2].PerformClick();
        }
        // The names appear in the order the two clicks opened the dialogs.
        Assert.Equal(new[] { "FormAuth", "SettingsDialog" }, opened);
    }
}
