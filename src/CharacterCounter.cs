/*
 * Shows two counts of the loaded text: one without CR and LF, one without any whitespace. For
 * example, a, b, CR, LF, c, space, d gives 5 and 4. Nothing is shown when no document is loaded.
 */
using System.Linq;
using System.Windows.Forms;
using EVNELOR.Data;

/// <summary>
/// 文字数のカウント（本文表示のメニュー「文字数をカウント」）
/// </summary>
public static class CharacterCounter
{
    public static void ShowCount(Description description)
    {
        if (description == null) return;
        string text = description.Text;
        int withoutBreaks = text.Count(c => c != '\r' && c != '\n');
        int withoutSpaces = text.Count(c => !char.IsWhiteSpace(c));
        MessageBox.Show(SharedState.mainWindow, string.Format("文字数（改行を除く）: {0}\n文字数（空白・改行を除く）: {1}", withoutBreaks, withoutSpaces), "文字数をカウント");
    }
}
