/*
 * Holds the string transforms used on descriptionBox's selected text, plus the auto-input toggle.
 * ApplyTransform runs one transform on the selection and puts any non-empty result on the
 * clipboard.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// 本文表示のコンテキストメニュー：選択文字列を変換してクリップボードへ写す
/// </summary>
public sealed partial class ContextMenuBuilder
{
    /// <summary>そのまま</summary>
    private string CopyTransform(string text)
    {
        return text;
    }

    /// <summary>検索用（正規表現として文字どおり一致する形）</summary>
    private string SearchTransform(string text)
    {
        // Escapes regex metacharacters, so a.b becomes a\.b.
        return Regex.Escape(text);
    }

    /// <summary>かぎ括弧で囲む</summary>
    private string QuoteTransform(string text)
    {
        return "「" + text + "」";
    }

    /// <summary>前後の括弧・引用符を外す</summary>
    private string UnquoteTransform(string text)
    {
        // Trims whitespace, then any run of the listed brackets and quotes at either end. 「『x』」
        // becomes x, while inner marks stay.
        return text.Trim().Trim('「', '」', '『', '』', '"', '“', '”');
    }

    /// <summary>改行と空白を除いた一続きの文字列</summary>
    private string PlainTransform(string text)
    {
        return Regex.Replace(text, @"\s+", string.Empty);
    }

    /// <summary>段落番号などの【】見出しを除いた文字列</summary>
    private string RawTransform(string text)
    {
        // Removes every 【…】 block, so 【0001】本文 becomes 本文.
        return Regex.Replace(text, @"【[^】]*】", string.Empty);
    }

    /// <summary>自動入力の切り替え</summary>
    private void ToggleAutoInput(object sender, EventArgs e)
    {
        // PollClipboardAsync reads this flag on every tick, so the switch takes effect within a
        // second. The item's check mark follows the new value.
        SharedState.Config.GeneralConfig.EnableAutoInput = !SharedState.Config.GeneralConfig.EnableAutoInput;
        ((ToolStripMenuItem)sender).Checked = SharedState.Config.GeneralConfig.EnableAutoInput;
    }

    /// <summary>本文表示の選択文字列を変換してクリップボードへ</summary>
    private void ApplyTransform(Func<string, string> transform)
    {
        string selected = SharedState.mainWindow.descriptionBox.SelectedText;
        // With no selection, the clipboard is left unchanged.
        if (string.IsNullOrEmpty(selected)) return;
        string result = transform(selected);
        // An empty result is not written, because Clipboard.SetText rejects an empty string.
        if (result == string.Empty) return;
        Clipboard.SetText(result);
    }
}
