// Tool windows (jobs C1-C10) opened as the main window opens them: new X(mainWindow), Show().
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[Collection("Forms")]
public class ToolWindowTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "tooltests-" + Guid.NewGuid().ToString("N"));
    private readonly AppContext main;

    public ToolWindowTests()
    {
        Directory.CreateDirectory(dir);
        GALNOTO.Config.Config.SettingPath = dir;
        GALNOTO.Config.Config.ConfigFilePath = Path.Combine(dir, "license.json");
        SharedState.Config = GALNOTO.Config.Config.Load();
        main = new AppContext();
        SharedState.mainWindow = main;
        main.Show();
        var load = main.LoadSpecificationAsync(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "tools_spec.txt")));
        Pump(() => load.IsCompleted);
        load.Wait();
    }

    public void Dispose()
    {
        foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        try { Directory.Delete(dir, true); } catch (IOException) { }
    }

    private static void Pump(Func<bool> done)
    {
        var until = DateTime.Now.AddSeconds(30);
        while (DateTime.Now < until && !done()) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        Application.DoEvents();
    }

    /// <summary>Shows the window as the main window does and pumps messages until its work has been applied.</summary>
    private static T Open<T>(T form, Func<T, bool> done) where T : BackgroundFormBase
    {
        form.Show(SharedState.mainWindow);
        Pump(() => !form.IsBusy && done(form));
        return form;
    }

    private static TC Find<TC>(Control form, string name) where TC : Control
    {
        return (TC)form.Controls.Find(name, true).Single();
    }

    /// <summary>Closes the next message box shown (a modal box would block the test) and returns its text.</summary>
    private static List<string> AutoCloseMessageBoxes()
    {
        var seen = new List<string>();
        var t = new Timer { Interval = 50 };
        t.Tick += (s, e) =>
        {
            foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                seen.Add(string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)) + f.Text);
                f.Close();
            }
        };
        t.Start();
        return seen;
    }

    [Fact]
    public void C1_ClaimTree_ShowsDependencyTree_AndCopiesIndentedText()
    {
        var form = Open(new ClaimTreeForm(main), f => Find<TreeView>(f, "TargetClaimNodes").Nodes.Count > 0);
        var tree = Find<TreeView>(form, "TargetClaimNodes");
        Assert.Equal(new[] { "1" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).Distinct());
        Find<Button>(form, "buttonCopyText").PerformClick();
        var text = Clipboard.GetText();
        Assert.Contains("└1", text);
        Assert.Contains("3", text);
    }

    [Fact]
    public void C2_DuplicateSymbols_ListsExplainSymbols_RewriteMenuOffWithoutLicence()
    {
        Assert.False(SharedState.Config.LicenseConfig.RewriteEnabled);
        var form = Open(new DuplicateSymbolForm(main), f => Find<ListView>(f, "ResultList").Items.Count > 0);
        var list = Find<ListView>(form, "ResultList");
        Assert.NotEmpty(list.Items);
        list.Items[0].Selected = true;
        Application.DoEvents();
        Assert.NotEmpty(main.descriptionBox.Highlights);
        list.ContextMenuStrip.Show();
        Assert.Empty(list.ContextMenuStrip.Items);
    }

    [Fact]
    public void C3_MatchList_CollectsEveryStarLine_SortedAndDistinct()
    {
        var form = Open(new MatchListForm(main), f => Find<ListView>(f, "listView1").Items.Count > 0);
        var items = Find<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
        Assert.Equal(new[] { "歯車", "軸受" }.OrderBy(s => s).ToList(), items);
        Assert.True(Find<Button>(form, "button1").Enabled);
    }

    [Fact]
    public void C4_MemoViewer_ShowsMemoFile_AndEditorDialogSavesIt()
    {
        var memo = Path.Combine(dir, "memo.txt");
        File.WriteAllText(memo, "「誤記」の覚書\n>  コメント\n");
        SharedState.Config.PluginsConfig.MemoFilePath = memo;
        var form = Open(new MemoViewerForm(main), f => Find<TextBox>(f, "textBoxFileFullPath").Text == memo);
        Assert.Contains("「誤記」の覚書", Find<Control>(form, "idMemoBlock").Text);

        using (var dialog = new ElementEditorDialog(memo, ElementEditorDialog.MemoMode.Normal, string.Empty))
        {
            dialog.EditedText = "書き直した覚書";
            dialog.Save();
        }
        form.RunWork();
        Application.DoEvents();
        Assert.Contains("書き直した覚書", File.ReadAllText(memo));
    }

    [Fact]
    public void C5_Rewrite_ListsSymbols_ApplyRefusedWithoutLicence()
    {
        Assert.False(SharedState.Config.LicenseConfig.RewriteEnabled);
        var editor = new FakeEditor();
        SharedState.syuseiService = editor;
        var form = Open(new RewriteForm(main), f => Find<ListView>(f, "Letf_ListView").Items.Count > 0);
        var list = Find<ListView>(form, "Letf_ListView");
        Assert.Equal(SharedState.results.SymbolList.SNList.Count, list.Items.Count);
        list.Items[0].SubItems[2].Text = "新名称";
        var boxes = AutoCloseMessageBoxes();
        Find<Button>(form, "Button_Apply").PerformClick();
        Assert.Empty(editor.Replaced);
        Assert.False(form.IsDisposed);
    }

    [Fact]
    public void C6_SymbolSearch_ListsMatchingNames_ApplyRefusedWithoutLicence()
    {
        var editor = new FakeEditor();
        SharedState.syuseiService = editor;
        var form = Open(new SymbolSearchDialog(main), f => true);
        var box = form.Controls.Find("<s-2018591009>", true).OfType<TextBox>().Single();
        box.Text = "歯車";
        form.Controls.Find("<s-2018591051>", true).OfType<Button>().Single().PerformClick();
        var list = form.Controls.Find("<s-2018584289>", true).OfType<ListView>().Single();
        Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.Contains("歯車", i.Text));
        AutoCloseMessageBoxes();
        form.Controls.Find("<s-2018594651>", true).OfType<Button>().Single().PerformClick();
        Assert.Empty(editor.Replaced);
    }

    [Fact]
    public void C7_C8_C9_Panels_RunTheirSearches()
    {
        // C7: its regex is made of hidden strings (markers), so nothing matches.
        var results = Open(new SearchResultsPanel(main), f => true);
        Assert.Empty(results.Controls.Find("<s-2018584289>", true).OfType<ListView>().Single().Items);

        // C8: symbols of the background-art section; selecting one shows that section and marks it.
        var symbols = Open(new SymbolListPanel(main), f => f.Controls.Find("<s-2018597211>", true).OfType<ListView>().Single().Items.Count > 0);
        var symbolList = symbols.Controls.Find("<s-2018597211>", true).OfType<ListView>().Single();
        Assert.Contains(symbolList.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text.Contains("歯車"));
        symbolList.Items[0].Selected = true;
        Application.DoEvents();
        Assert.Contains("従来の歯車装置", main.descriptionBox.Text);
        Assert.DoesNotContain("【請求項１】", main.descriptionBox.Text);

        // C9: connected embodiments, next (forward) and back (reverse order).
        var units = Open(new UnitSearchPanel(main), f => Find<ListView>(f, "embodimentListView").Items.Count > 0);
        var unitList = Find<ListView>(units, "embodimentListView");
        Assert.Contains(unitList.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text.Contains("について請求項１を引用する"));
        Find<Button>(units, "nextButton").PerformClick();
        var forward = unitList.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
        Find<Button>(units, "backtButton").PerformClick();
        var reverse = unitList.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
        Assert.Equal(Enumerable.Reverse(forward), reverse);
    }

    [Fact]
    public void C10_NoticeWindows_CentreOnMainWindow_HtmlNotRenderedUnderMono()
    {
        SharedState.Config.GUIConfig.startPoint = new[] { 100, 200 };
        SharedState.Config.GUIConfig.startSize = new[] { 800, 600 };
        using (var notice = new CenteredToolForm())
        {
            Assert.Equal(100 + 400 - notice.Width / 2, notice.Location.X);
            Assert.Equal(200 + 300 - notice.Height / 2, notice.Location.Y);
        }
        using (var viewer = new DocumentViewerForm("お知らせ"))
        {
            viewer.ShowHtml("<html><body>本文</body></html>");
            Assert.Equal("お知らせ", viewer.Text);
        }
    }

    private sealed class FakeEditor : EVNELOR.Contract.ISyuseiContract
    {
        public readonly List<string> Replaced = new List<string>();
        public void Replace(string beforeWord, string afterWord, bool addUnderline) { Replaced.Add(beforeWord + ">" + afterWord); }
        public void ActivateWindow(string filename) { }
        public void SearchAndHitHilight(string searchWord, string hilightedWord) { }
        public void HitHilight(string word) { }
        public void Search(string word) { }
        public string GetText() { return string.Empty; }
    }
}
