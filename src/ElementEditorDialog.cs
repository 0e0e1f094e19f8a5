/*
 * Modal text editor with two uses. Opened on a file, it loads the file and on OK writes the text
 * back in the same encoding. Opened on a list of lines, it only holds the text, and the caller
 * reads the result through GetElements or EditedText. OK always goes through Save, while the
 * Cancel button and Escape close with Cancel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// テキストの編集ダイアログ。
/// ファイルを開いて編集・保存する形（覚書・目次・各種リスト）と、
/// 行のリスト（その他の構文など）を編集して GetElements() で返す形がある。
/// </summary>
public sealed class ElementEditorDialog : Form
{
    /// <summary>ファイルの種類</summary>
    public enum MemoMode
    {
        None,
        Normal,
        TitleList
    }

    private readonly TextBox editBox = new TextBox();
    private readonly Label promptLabel = new Label();
    private readonly Button okButton = new Button();
    private readonly Button cancelButton = new Button();
    private readonly string filePath;
    /// <summary>
    /// Used for new files and for files with no byte order mark: UTF-8 without a BOM.
    /// </summary>
    private readonly Encoding encoding = new UTF8Encoding( false );

    /// <summary>ファイルを編集する</summary>
    public ElementEditorDialog( string filePath, MemoMode mode, string prompt )
    {
        this.filePath = filePath;
        this.Mode = mode;
        // With no prompt, the file path itself is shown above the text.
        this.InitializeComponent( string.IsNullOrEmpty( prompt ) ? filePath : prompt );
        this.Text = Path.GetFileName( filePath );
        if( File.Exists( filePath ) )
        {
            // Byte order mark detection is on, and the encoding in use is read after ReadToEnd, so
            // a file with a BOM is saved back in the encoding that BOM indicates.
            using( var reader = new StreamReader( filePath, this.encoding, true ) )
            {
                this.editBox.Text = reader.ReadToEnd();
                this.encoding = reader.CurrentEncoding;
            }
        }
    }

    /// <summary>行のリストを編集する</summary>
    public ElementEditorDialog( List<string> elements, string prompt )
    {
        this.Mode = MemoMode.None;
        this.InitializeComponent( prompt );
        this.editBox.Lines = ( elements ?? new List<string>() ).ToArray();
    }

    public MemoMode Mode { get; private set; }

    /// <summary>編集した行（空行を除く）</summary>
    public List<string> GetElements()
    {
        // Lines are trimmed and empty ones dropped; for example ' a ', '' and 'b' give 'a' and
        // 'b'.
        return this.editBox.Lines.Select( l => l.Trim() ).Where( l => l.Length > 0 ).ToList();
    }

    /// <summary>編集中の本文</summary>
    public string EditedText
    {
        get { return this.editBox.Text; }
        set { this.editBox.Text = value; }
    }

    /// <summary>OK：ファイル編集ならファイルへ保存して閉じる</summary>
    public void Save()
    {
        // List mode has no path, so nothing is written and only DialogResult is set.
        if( !string.IsNullOrEmpty( this.filePath ) )
        {
            File.WriteAllText( this.filePath, this.editBox.Text, this.encoding );
        }
        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Enter is left to the multi-line box (AcceptsReturn with no AcceptButton) and Escape maps to
    /// Cancel. The right-to-left button panel puts Cancel at the far right with OK beside it.
    /// </summary>
    private void InitializeComponent( string prompt )
    {
        this.SuspendLayout();
        this.promptLabel.Dock = DockStyle.Top;
        this.promptLabel.Height = 24;
        this.promptLabel.Text = prompt ?? string.Empty;
        this.editBox.Multiline = true;
        this.editBox.ScrollBars = ScrollBars.Both;
        this.editBox.WordWrap = false;
        this.editBox.AcceptsReturn = true;
        this.editBox.AcceptsTab = true;
        this.editBox.Dock = DockStyle.Fill;
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        this.cancelButton.Text = "キャンセル";
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.okButton.Text = "OK";
        this.okButton.Click += ( s, e ) => this.Save();
        buttons.Controls.Add( this.cancelButton );
        buttons.Controls.Add( this.okButton );
        this.Controls.Add( this.editBox );
        this.Controls.Add( this.promptLabel );
        this.Controls.Add( buttons );
        this.AcceptButton = null;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size( 560, 420 );
        this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
        this.StartPosition = FormStartPosition.CenterParent;
        this.ShowInTaskbar = false;
        this.Name = "ElementEditorDialog";
        this.ResumeLayout( false );
    }
}
