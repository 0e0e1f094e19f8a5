/*
 * Handlers for the help and tool menus: show the version, run the license and settings dialogs
 * modally over the main window, and pass links or the settings folder path to Process.Start.
 */
using System.Diagnostics;
using System.Windows.Forms;

/// <summary>
/// ヘルプ・ツールメニューの動作
/// </summary>
public sealed partial class ToolMenuBuilder
{
    /// <summary>既定のブラウザー（またはファイルマネージャー）で開く</summary>
    private void OpenLink(string url)
    {
        Process.Start(url);
    }

    /// <summary>バージョン情報</summary>
    private void ShowVersion()
    {
        MessageBox.Show(SharedState.mainWindow, "EVNELOR " + EvnelorConfig.Version, "EVNELOR");
    }

    /// <summary>ライセンス認証</summary>
    private void ShowLicenseWizard()
    {
        using (var wizard = new GALNOTO.Auth.GUI.FormAuth())
        {
            wizard.ShowDialog(SharedState.mainWindow);
        }
    }

    /// <summary>設定</summary>
    private void ShowSettings()
    {
        // ShowDialog does not dispose a form when it closes, so using releases it; saving happens
        // inside the dialog.
        using (var dialog = new SettingsDialog())
        {
            dialog.ShowDialog(SharedState.mainWindow);
        }
    }

    /// <summary>設定フォルダーを開く</summary>
    private void OpenSettingFolder()
    {
        OpenLink(EvnelorConfig.GetSettingFolderPath());
    }
}
