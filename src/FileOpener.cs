using System.Windows.Forms;

/// <summary>
/// 設定ファイル（メモ・表記ゆれ・誤記・タイトル一覧など）を内蔵の編集ダイアログで開く
/// </summary>
public static class FileOpener
{
    public static void Open(string path, Control owner, ElementEditorDialog.MemoMode mode, string prompt)
    {
        using (var dialog = new ElementEditorDialog(path, mode, prompt))
        {
            dialog.ShowDialog(owner);
        }
    }
}
