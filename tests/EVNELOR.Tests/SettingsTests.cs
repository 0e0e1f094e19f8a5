/*
 * Drives the settings dialog end to end. Each test points the config paths at its own temporary
 * folder and loads a config into SharedState. It then opens SettingsDialog, selects one page by
 * its config key, changes that page's private controls through reflection, clicks the accept
 * button and reads the written file back with Config.Load. The paths must be set before anything
 * touches SharedState, which is why that access sits in separate non-inlined methods. The last
 * test checks that pages never opened leave their stored settings alone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GALNOTO.Config.SubConfig.AutoUpdate;
using GALNOTO.Config.SubConfig.Plugins;
using Xunit;
using Config = GALNOTO.Config.Config;

/// <summary>
/// 設定ダイアログ (D1) とそのページ (D2): ページのコントロールを変え、OK で保存し、
/// Save が書いた設定ファイルを Load で読み直して確かめる。
/// </summary>
[Collection("Forms")]
public sealed class SettingsTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance per test, so every test writes its settings file into a fresh
    /// folder that Dispose removes.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "evnelor-settings-" + Guid.NewGuid().ToString("N"));

    public SettingsTests()
    {
        Directory.CreateDirectory(this.dir);
        // Both paths are set before LoadSettings runs, so the first Load and SharedState's static
        // setup read this empty folder rather than any other.
        Config.SettingPath = this.dir + Path.DirectorySeparatorChar;
        Config.ConfigFilePath = Path.Combine(this.dir, "settings.xml");
        LoadSettings();
    }

    /// <summary>
    /// SharedState の静的初期化は設定フォルダを読むので、フォルダを決めた後に別メソッドで触る。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void LoadSettings()
    {
        // The loaded config becomes the shared instance that the dialog pages display and edit.
        SharedState.Config = Config.Load();
    }

    public void Dispose()
    {
        Directory.Delete(this.dir, true);
    }

    private static object Field(object o, string name)
    {
        // Reads a private instance field declared on the object's runtime type. GetField returns
        // null for an unknown name, so a renamed control surfaces here as a
        // NullReferenceException.
        return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }

    /// <summary>
    /// ダイアログを開き、T のページを一覧で選んで edit で変え、OK を押す。保存された設定ファイルを読み直して返す。
    /// </summary>
    private static Config SaveThroughDialog<T>(Action<T> edit) where T : EditorFormBase
    {
        using (var dialog = new SettingsDialog())
        {
            dialog.Show();
            // Pumping messages lets the dialog finish loading before its private list and pages
            // are read.
            Application.DoEvents();
            var list = (ListBox)Field(dialog, "pageList");
            var page = ((EditorFormBase[])Field(dialog, "pages")).OfType<T>().Single();
            // The list holds config keys, so selecting a page's key switches the dialog to that
            // page. The following DoEvents lets the selection handler run before visibility is
            // asserted.
            list.SelectedItem = page.GetConfigKey();
            Application.DoEvents();
            Assert.True(page.Visible);
            edit(page);
            ((Button)dialog.AcceptButton).PerformClick();
        }
        // Reading the file back, not SharedState, proves that OK wrote the values to disk.
        return Config.Load();
    }

    [Fact]
    public void GeneralPageSavesLanguageNotifyDaysDeactivationAndIpcVersion()
    {
        SharedState.Config.GeneralConfig.CultureInfo = "en-US";
        var saved = SaveThroughDialog<GeneralOptionsPage>(page =>
        {
            // 今の設定を表示してから変える
            Assert.Equal("en-US", ((CultureInfo)((ComboBox)Field(page, "langCBox")).SelectedItem).Name);
            Assert.True(((RadioButton)Field(page, "ipcVerV2RBtn")).Checked);
            ((ComboBox)Field(page, "langCBox")).SelectedIndex = 0;
            ((NumericUpDown)Field(page, "attCountNum")).Value = 30;
            ((CheckBox)Field(page, "autoDeactiveChk")).Checked = true;
            ((RadioButton)Field(page, "ipcVerV1RBtn")).Checked = true;
        });
        // The page showed en-US, and index 0 of the language list is saved as ja-JP, so reordering
        // that list changes this expectation.
        Assert.Equal("ja-JP", saved.GeneralConfig.CultureInfo);
        // One page writes into three sections: the day count and the deactivation box go to
        // LicenseConfig, and the IPC choice goes to PluginsConfig.
        Assert.Equal(30, saved.LicenseConfig.NotifyDays);
        Assert.True(saved.LicenseConfig.EnableAutoDeactivation);
        Assert.Equal(IpcVersion.V1, saved.PluginsConfig.IpcVer);
    }

    [Fact]
    public void AutoUpdatePageSavesChannel()
    {
        var saved = SaveThroughDialog<AutoUpdateSettingsForm>(page => ((RadioButton)Field(page, "betaRadioButton")).Checked = true);
        Assert.Equal(UpdateType.BetaVersion, saved.AutoUpdateConfig.Type);
    }

    [Fact]
    public void CommentClaimPageSavesItsOptions()
    {
        var saved = SaveThroughDialog<SettingsForm>(page =>
        {
            ((CheckBox)Field(page, "ConfigUserControl")).Checked = true;
            ((CheckBox)Field(page, "Check36ofOnlyClaim1")).Checked = true;
        });
        Assert.True(saved.GeneralConfig.EnableToRegardDoubleSlashAsComment);
        // Only the double-slash box was ticked, so the separately stored bracket option must stay
        // false.
        Assert.False(saved.GeneralConfig.EnableToRegardBracketAsComment);
        Assert.True(saved.GeneralConfig.Check36ofOnlyClaim1);
    }

    [Fact]
    public void ExternalToolPageShowsStoredToolAndReplacesIt()
    {
        SharedState.Config.ExternalToolsConfig.Infos.Add(new GALNOTO.Config.SubConfig.ExternalTools.ExternalToolsInfo { DisplayName = "old", FilePath = "old.exe", Arguments = "-a" });
        var saved = SaveThroughDialog<ExternalToolsSettingsPanel>(page =>
        {
            Assert.Equal("old.exe", ((TextBox)Field(page, "FilePathTextBox")).Text);
            ((TextBox)Field(page, "FilePathTextBox")).Text = "/opt/tool.exe";
            ((TextBox)Field(page, "ArgumentTextBox")).Text = "$(連番)";
        });
        // Exactly one entry afterwards: editing the shown tool replaces it instead of adding a
        // second one.
        var info = Assert.Single(saved.ExternalToolsConfig.Infos);
        Assert.Equal("/opt/tool.exe", info.FilePath);
        Assert.Equal("$(連番)", info.Arguments);
    }

    [Fact]
    public void GeneralOptionsPageSavesCheckboxes()
    {
        var saved = SaveThroughDialog<GeneralOptionsPanel>(page =>
        {
            ((CheckBox)Field(page, "enableAutoInput")).Checked = true;
            ((CheckBox)Field(page, "checkBoxCommentAfterDoubleSlash")).Checked = true;
        });
        Assert.True(saved.GeneralConfig.EnableAutoInput);
        Assert.True(saved.GeneralConfig.EnableCommentAfteDoubleSlash);
    }

    [Fact]
    public void PathPagesSaveTheirPaths()
    {
        // Each call opens a new dialog and reloads the file, so the three pages are saved and
        // checked one after another.
        Assert.Equal("/d/mix.txt", SaveThroughDialog<MixFileSettingsControl>(p => ((TextBox)Field(p, "logPathText")).Text = "/d/mix.txt").TypoConfigEn.MixFilePath);
        Assert.Equal("/d/toc.txt", SaveThroughDialog<TitleListOptionsPanel>(p => ((TextBox)Field(p, "filepathTextbox")).Text = "/d/toc.txt").TitleListConfig.TitleListFilePath);
        var typo = SaveThroughDialog<TypoSettingsControl>(p =>
        {
            ((TextBox)Field(p, "typoText")).Text = "/d/typo.txt";
            ((TextBox)Field(p, "ngText")).Text = "/d/ng.txt";
        });
        Assert.Equal("/d/typo.txt", typo.TypoConfigEn.TypoFilePath);
        Assert.Equal("/d/ng.txt", typo.TypoConfigEn.NGFilePath);
    }

    [Fact]
    public void SavedMemoPathReachesMemoViewer()
    {
        var memo = Path.Combine(this.dir, "memo.txt");
        File.WriteAllText(memo, "覚書の中身");
        SaveThroughDialog<MemoSettingsForm>(p => ((TextBox)Field(p, "txtMemoPath")).Text = memo);
        // 次の起動と同じく設定ファイルから読み直す
        SharedState.Config = Config.Load();
        // SetMainWindow stores the form in SharedState and hands the same instance to the viewer's
        // constructor.
        using (var main = new AppContext())
        using (var viewer = new MemoViewerForm(SetMainWindow(main)))
        {
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            Assert.True((bool)typeof(MemoViewerForm).GetMethod("CanPluginButtonsEnabled", flags).Invoke(viewer, null));
            // Calling ApplyResults directly with two nulls, without running background work, must
            // still fill the path box and memo block from the reloaded config.
            typeof(MemoViewerForm).GetMethod("ApplyResults", flags).Invoke(viewer, new object[] { null, null });
            Assert.Equal(memo, ((TextBox)Field(viewer, "textBoxFileFullPath")).Text);
            Assert.Equal("覚書の中身", ((Control)Field(viewer, "idMemoBlock")).Text);
        }
        // Clears the static main window so later tests do not see this disposed form.
        SetMainWindow(null);
    }

    /// <summary>
    /// Kept as a separate non-inlined method, like LoadSettings, so SharedState is touched only
    /// when this runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static AppContext SetMainWindow(AppContext main)
    {
        SharedState.mainWindow = main;
        return main;
    }

    [Fact]
    public void PageNeverShownKeepsItsSetting()
    {
        SharedState.Config.PluginsConfig.MemoFilePath = "/d/memo.txt";
        // 一般ページだけを開いて OK: 開かなかったメモのページは空の入力欄で上書きしない
        var saved = SaveThroughDialog<GeneralOptionsPage>(page => { });
        Assert.Equal("/d/memo.txt", saved.PluginsConfig.MemoFilePath);
    }
}
