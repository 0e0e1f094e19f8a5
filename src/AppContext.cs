/*
 * Defines the main window form and the pieces other code reaches through SharedState.mainWindow:
 * the loaded Description, highlight colors, progress and status views, the log writer and the
 * search history. The constructor creates these before InitializeWindow lays them out. description
 * stays null until a document is loaded, so every caller must handle null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVNELOR.Action;
using EVNELOR.Data;

/// <summary>
/// メイン画面（SharedState.mainWindow）
/// </summary>
public partial class AppContext : Form
{
    /// <summary>本文表示</summary>
    public EditorView descriptionBox;

    /// <summary>
    /// One shared instance is handed out by GetHighlightColors, so every caller sees the same
    /// colors.
    /// </summary>
    private readonly HighlightColors colors = new HighlightColors();
    private Description description;

    public AppContext()
    {
        descriptionBox = new EditorView();
        Progress = new ProgressView();
        StatusBar = new StatusView();
        Logger = new LogWriter();
        History = new SearchHistoryList();
        InitializeWindow();
    }

    /// <summary>読み込んだ明細書（未読み込みなら null）。ワーカースレッドからも呼ばれる</summary>
    public Description GetDescription()
    {
        // Returns the field without locking. The field is replaced on every load.
        return description;
    }

    /// <summary>ハイライトを消して本文を表示し直す</summary>
    public void ResetTextBoxContents()
    {
        // Redrawing with the plain text removes all highlights. With nothing loaded, the view is
        // emptied.
        descriptionBox.SetTeXLine(description == null ? string.Empty : description.Text);
    }

    /// <summary>強調色</summary>
    public HighlightColors GetHighlightColors()
    {
        return colors;
    }

    /// <summary>進捗（プログレスバーとステータス文字列）</summary>
    public ProgressView Progress { get; private set; }

    /// <summary>ステータスバー</summary>
    public StatusView StatusBar { get; private set; }

    /// <summary>ログ</summary>
    public LogWriter Logger { get; private set; }

    /// <summary>検索履歴</summary>
    public SearchHistoryList History { get; private set; }

    /// <summary>検索履歴を容量に切り詰める</summary>
    public void TrimHistoryFile()
    {
        // Keeps the first Capacity entries. GetRange copies them into a new list, the copy is
        // reversed, and History is refilled from it. With capacity 3 and entries a, b, c, d, e,
        // Add is called with c, then b, then a.
        var list = History.SHList;
        if (list.Count <= History.Capacity) return;
        list = list.GetRange(0, History.Capacity);
        list.Reverse();
        History.Clear();
        list.ForEach(History.Add);
    }

    /// <summary>指定ファイルの本文</summary>
    public string GetCheckedFileRawText(string fileName)
    {
        return File.ReadAllText(fileName);
    }

    public sealed class ProgressView : ToolStripProgressBar
    {
        public ToolStripStatusLabel Label = new ToolStripStatusLabel();

        public void Report(int percent, string message)
        {
            var owner = SharedState.mainWindow;
            // From a worker thread the call is posted with BeginInvoke and returns at once. Before
            // the window handle exists, the value is written directly.
            if (owner != null && owner.IsHandleCreated && owner.InvokeRequired)
            {
                owner.BeginInvoke(new Action(() => Report(percent, message)));
                return;
            }
            // The value is clamped, so 150 becomes Maximum and a negative value becomes Minimum.
            Value = Math.Max(Minimum, Math.Min(Maximum, percent));
            Label.Text = message;
        }
    }

    public sealed class StatusView : ToolStripStatusLabel
    {
        public void SetText(string text)
        {
            Text = text;
        }
    }

    public sealed class LogWriter
    {
        public void Write(string text)
        {
            // Each line starts with a sortable local timestamp in the "s" format. The file is
            // opened and closed on every call.
            File.AppendAllText(SharedState.logFilePath, DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
        }
    }
}
