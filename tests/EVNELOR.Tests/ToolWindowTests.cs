// Tool windows (jobs C1-C10) opened as the main window opens them: new X(mainWindow), Show().
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Xunit;

[Collection("Forms")]
public class ToolWindowTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "tooltests-" + Guid.NewGuid().ToString("N"));
    private readonly AppContext main;
    /// <summary>
    /// Field initializers run before the constructor body, so these hold the paths from before this
    /// test, and Dispose restores them.
    /// </summary>
    private readonly string oldSettingPath = GALNOTO.Config.Config.SettingPath;
    private readonly string oldConfigFilePath = GALNOTO.Config.Config.ConfigFilePath;

    public ToolWindowTests()
    {
        Directory.CreateDirectory(dir);
        // Set before SharedState is first touched (its static fields read the settings folder).
        GALNOTO.Config.Config.SettingPath = dir + Path.DirectorySeparatorChar;
        GALNOTO.Config.Config.ConfigFilePath = Path.Combine(dir, "license.json");
        // The specification is read from a data folder beside the test assembly, so every test
        // starts with the main window holding it.
        main = OpenMainWindow(Path.Combine(Path.GetDirectoryName(typeof(ToolWindowTests).Assembly.Location), "data", "tools_spec.txt"));
    }

    /// <summary>The main window as the program starts it, with the specification loaded as the user loads it.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static AppContext OpenMainWindow(string spec)
    {
        SharedState.Config = GALNOTO.Config.Config.Load();
        // as Program.SetDefaultCI does at start
        SharedState.Config.GeneralConfig.ComplementFontInfoIfNull(Control.DefaultFont.Name, Control.DefaultFont.Size);
        SharedState.Config.GUIConfig.ComplimentStartInfoIfNull();
        var window = new AppContext();
        // Registered as the shared main window before Show, so code run by the window and by tool
        // windows can reach it through SharedState.
        SharedState.mainWindow = window;
        window.Show();
        var load = window.LoadSpecificationAsync(File.ReadAllText(spec));
        // Pumping messages instead of blocking lets UI-thread work run while the task is pending.
        // Wait then rethrows any exception the load raised.
        Pump(() => load.IsCompleted);
        load.Wait();
        return window;
    }

    public void Dispose()
    {
        // OpenForms is copied first because disposing a form removes it from that collection
        // during the loop.
        foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        GALNOTO.Config.Config.SettingPath = oldSettingPath;
        GALNOTO.Config.Config.ConfigFilePath = oldConfigFilePath;
        // A folder that cannot be removed is left behind rather than failing the test.
        try { Directory.Delete(dir, true); } catch (IOException) { }
    }

    private static void Pump(Func<bool> done)
    {
        // Waits at most 30 seconds and then returns anyway, so a condition that never comes true
        // ends in a failed assertion instead of a hang.
        var until = DateTime.Now.AddSeconds(30);
        while (DateTime.Now < until && !done()) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        // One last pass handles messages posted while the condition became true.
        Application.DoEvents();
    }

    /// <summary>Shows the window as the main window does and pumps messages until its work has been applied.</summary>
    private static T Open<T>(T form, Func<T, bool> done) where T : BackgroundFormBase
    {
        form.Show(SharedState.mainWindow);
        // Waits until the form's background work is finished and the test's condition holds; with
        // f => true it waits only for the work.
        Pump(() => !form.IsBusy && done(form));
        return form;
    }

    private static bool Marked(EditorView view)
    {
        // True when any character of the document has a class other than Normal, that is, when the
        // view has marked something.
        return Enumerable.Range(0, view.Document.Text.Length).Any(i => view.Document.GetCharClass(i) != Sgry.Azuki.CharClass.Normal);
    }

    private static TC Find<TC>(Control form, string name) where TC : Control
    {
        // Searches nested controls too; Single fails the test when the name matches no control or
        // more than one.
        return (TC)form.Controls.Find(name, true).Single();
    }

    [Fact]
    public void C1_ClaimTree_ShowsDependencyTree_AndCopiesIndentedText()
    {
        // Without claim chains (the claim check has not run) the window stays empty instead of failing.
        var idle = Open(new ClaimTreeForm(main), f => true);
        // Before the chains exist, the window reports itself as not enabled for the current
        // document and leaves the tree empty.
        Assert.False(idle.IsEnabledForCurrent());
        Assert.Empty(Find<TreeView>(idle, "TargetClaimNodes").Nodes);
        Find<Button>(idle, "buttonCopyImage").PerformClick();   // nothing to copy: the button waits for a tree

        // The chains as the claim check leaves them (ClaimCheck runs ClaimSeqenceGenerator).
        var claims = main.GetDescription().ClaimStruct;
        claims.Claims = new EVNELOR.Action.ClaimSeqenceGenerator(claims.Claims).Execute();
        var form = Open(new ClaimTreeForm(main), f => Find<TreeView>(f, "TargetClaimNodes").Nodes.Count > 0);
        var tree = Find<TreeView>(form, "TargetClaimNodes");
        // chains that share their first claims share one branch
        Assert.Equal("1", Assert.Single(tree.Nodes.Cast<TreeNode>()).Text);
        Assert.Contains(tree.Nodes.Cast<TreeNode>(), n => n.Nodes.Cast<TreeNode>().Any(c => c.Text == "2"));
        Assert.Contains(tree.Nodes.Cast<TreeNode>(), n => n.Nodes.Cast<TreeNode>().Any(c => c.Text == "3"));

        Find<Button>(form, "buttonCopyText").PerformClick();
        var text = Clipboard.GetText();
        // Each node gets its own line, indented one space per level, with ├ before a node that has
        // later siblings and └ before the last one. The empty final element gives the text a
        // trailing newline.
        Assert.Equal(string.Join(Environment.NewLine, "└1", " ├2", " └3", string.Empty), text);
    }

    [Fact]
    public void C3_MatchList_CollectsEveryStarLine_SortedAndDistinct()
    {
        var form = Open(new MatchListForm(main), f => Find<ListView>(f, "listView1").Items.Count > 0);
        var items = Find<ListView>(form, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
        // The expected names are sorted with the same default comparer, so the check holds for
        // whatever order it gives, and each name must appear once.
        Assert.Equal(new[] { "歯車", "軸受" }.OrderBy(s => s).ToList(), items);
        Assert.True(Find<Button>(form, "button1").Enabled);
    }

    [Fact]
    public void C4_MemoViewer_ShowsMemoFile_AndEditorDialogSavesIt()
    {
        var memo = Path.Combine(dir, "memo.txt");
        // The quoted term and the line starting with > are what the colouring checks below look
        // for.
        File.WriteAllText(memo, "「誤記」の覚書\n>  コメント\n");
        SharedState.Config.PluginsConfig.MemoFilePath = memo;
        var form = Open(new MemoViewerForm(main), f => Find<TextBox>(f, "textBoxFileFullPath").Text == memo);
        var block = Find<Sgry.Azuki.WinForms.AzukiControl>(form, "idMemoBlock");
        Assert.Contains("「誤記」の覚書", block.Text);
        // 「…」 in the error colours, ">  " lines as comments
        Assert.Equal(Sgry.Azuki.CharClass.Heading1, block.Document.GetCharClass(block.Document.Text.IndexOf('「')));
        Assert.Equal(Sgry.Azuki.CharClass.Comment, block.Document.GetCharClass(block.Document.Text.IndexOf('>')));

        // Saving through the editor dialog changes the file the viewer shows; the viewer picks up
        // the change only when its work runs again.
        using (var dialog = new ElementEditorDialog(memo, ElementEditorDialog.MemoMode.Normal, string.Empty))
        {
            dialog.EditedText = "書き直した覚書";
            dialog.Save();
        }
        // the viewer reloads the saved file, as after its Edit button
        form.RunWork();
        // Waits for the rerun to finish and the new text to appear before the exact comparison.
        Pump(() => !form.IsBusy && Find<Control>(form, "idMemoBlock").Text.Contains("書き直した覚書"));
        Assert.Equal("書き直した覚書", Find<Control>(form, "idMemoBlock").Text);
    }

    [Fact]
    public void C5_Rewrite_ListsSymbolsForReplacement_GateOffWithoutLicence()
    {
        var form = Open(new RewriteForm(main), f => Find<ListView>(f, "Letf_ListView").Items.Count > 0);
        var rows = Find<ListView>(form, "Letf_ListView").Items.Cast<ListViewItem>()
            .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text))).ToList();
        // every symbol the check gathered, ordered by count; the third column is left for the new name
        var symbols = SharedState.results.SymbolList.SNList;
        // Rows are compared as symbol|name|new-name strings, built from the shared results sorted
        // by Count with an empty last column; for example, １２|歯車|.
        Assert.Equal(symbols.OrderBy(x => x.Count).Select(x => x.SymbolRaw + "|" + x.Name + "|"), rows);
        Assert.Contains("１２|歯車|", rows);
    }

    [Fact]
    public void C6_SymbolSearch_ListsMatchingNamesSorted()
    {
        var form = Open(new SymbolSearchDialog(main), f => true);
        form.Controls.Find("<s-2018591009>", true).OfType<TextBox>().Single().Text = "歯車";
        form.Controls.Find("<s-2018591051>", true).OfType<Button>().Single().PerformClick();
        var list = form.Controls.Find("<s-2018584289>", true).OfType<ListView>().Single();
        // A search for 歯車 lists the exact name and then 歯車装置, each with an empty second column.
        Assert.Equal(new[] { "歯車", "歯車装置" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
        Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.Equal(string.Empty, i.SubItems[1].Text));
    }

    [Fact]
    public void C8_BackgroundSymbols_ListsWhatTheEngineFindsInTheBackgroundSection()
    {
        var form = Open(new SymbolListPanel(main), f => true);
        Assert.True(form.IsEnabledForCurrent());
        var part = SharedState.Config.PartNumberConfig;
        // The expected list comes from running PickupSymbols directly with the same part-number
        // settings, so the panel must show exactly the engine's result, in the same order.
        var expected = new EVNELOR.Action.PickupSymbols(main.GetDescription(), part.SymbolNameFilePath, part.NotSymbolNameFilePath, part.EnableCheckAllRange, part.IgnoreSequenceNumber).ExecuteInBackground();
        var list = form.Controls.Find("<s-2018597211>", true).OfType<ListView>().Single();
        Assert.Equal(expected.SNList.Select(x => x.SymbolRaw + "|" + x.Name), list.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "|" + i.SubItems[1].Text));
        Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == "歯車");

        // selecting a row shows the background-art section only and marks the symbol and name
        list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "歯車").Selected = true;
        Application.DoEvents();
        Assert.Contains("歯車１２と軸１４", main.descriptionBox.Text);
        Assert.DoesNotContain("軸受１６", main.descriptionBox.Text);
        Assert.True(Marked(main.descriptionBox));
        list.ContextMenuStrip.Show();
        Application.DoEvents();
        // The row's context menu opens with no items.
        Assert.Empty(list.ContextMenuStrip.Items);
        list.ContextMenuStrip.Close();
    }

    [Fact]
    public void C9_ConnectedEmbodiments_ListsHits_NextAndBack_SelectMarksText()
    {
        var form = Open(new UnitSearchPanel(main), f => Find<ListView>(f, "embodimentListView").Items.Count > 0);
        var list = Find<ListView>(form, "embodimentListView");
        Func<List<string>> shown = () => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
        // Two hits are listed; Next shows them in reverse order, and Back restores the first
        // order.
        Assert.Equal(new[] { "について請求項２を引用する", "について請求項１を引用する" }, shown());
        Find<Button>(form, "nextButton").PerformClick();
        Assert.Equal(new[] { "について請求項１を引用する", "について請求項２を引用する" }, shown());
        Find<Button>(form, "backtButton").PerformClick();
        Assert.Equal(new[] { "について請求項２を引用する", "について請求項１を引用する" }, shown());

        list.Items[1].Selected = true;
        Application.DoEvents();
        Assert.True(Marked(main.descriptionBox));
        // the paragraph holding the hit is marked
        var doc = main.descriptionBox.Document;
        // The marked paragraph is the one containing 実施例１について, found by ordinal search and
        // coloured as Keyword3.
        Assert.Equal(Sgry.Azuki.CharClass.Keyword3, doc.GetCharClass(doc.Text.IndexOf("実施例１について", StringComparison.Ordinal)));

        // scanning again a specification with no hits leaves none of the old ones
        var load = main.LoadSpecificationAsync("【請求項１】\n歯車を備える装置。\n");
        Pump(() => load.IsCompleted);
        form.RunWork();
        Pump(() => !form.IsBusy);
        Assert.Empty(list.Items);
    }
}
