/*
 * Actions chosen by modifier key: Shift opens a settings dialog, Ctrl a license wizard, and Alt
 * runs a process and shows its output text.
 */
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// 起動時に修飾キーで選ぶ処理（ModifierClickHandler から呼ばれる）
/// </summary>
public static class ModifierActions
{
    /// <summary>Shift: 設定画面。保存されたら true（設定が変わったかもしれない）</summary>
    public static bool RunShiftAction()
    {
        using (var dialog = new SettingsDialog())
        {
            // The dialog is disposed on return, whichever button closed it.
            return dialog.ShowDialog() == DialogResult.OK;
        }
    }

    /// <summary>Ctrl: ライセンス認証</summary>
    public static void RunControlAction()
    {
        using (var wizard = new GALNOTO.Auth.GUI.FormAuth())
        {
            wizard.ShowDialog();
        }
    }

    /// <summary>Alt: ファイル移動ツール（失敗は例外で呼び出し元が表示する）</summary>
    public static async Task RunAltActionAsync()
    {
        string result = await ProcessRunner.RunProcessAsync(EvnelorConfig.GetSettingFolderPath(), string.Empty, true);
        // Shown only after the awaited process finishes; an exception from it skips this box.
        MessageBox.Show(result);
    }
}
