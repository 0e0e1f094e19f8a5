/*
 * Shows the memo file named in the plugin configuration as read-only text in an Azuki editor,
 * highlighting quoted phrases, certain words and lines that start with marker characters. The
 * constructor builds the controls and then applies the editor settings, which override several
 * designer values. Loading happens in ApplyResults because ExecuteWork does nothing. The edit
 * button opens an editor dialog on the same path and reloads the file after it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Sgry.Azuki;
using Sgry.Azuki.Highlighter;
using Sgry.Azuki.WinForms;

/// <summary>
/// 覚書編集用フォーム
/// </summary>
public sealed class MemoViewerForm : BackgroundFormBase
{
    private AzukiControl idMemoBlock;
    private Button buttonEdit;
    private TextBox textBoxFileFullPath;
    private Panel panelFile;

    #region フォームロード時に必要なメソッド

    public override string Title
    {
        get
        {
            return AppStrings.atb;
        }
    }

    /// <summary>
    /// エディタ部初期化
    /// </summary>
    void InitializeAzukiControl()
    {
        #region AzukiControlのプロパティ設定

        // control and idMemoBlock are the same object, so settings made through either name apply
        // to one editor.
        AzukiControl control = this.idMemoBlock;

        control.Text = string.Empty;

        // 文字サイズの設定
        control.Font = new Font( control.Font.FontFamily, 10.5f );

        // 行間の設定
        control.LinePadding = 5;

        // 行ヘッダ下への Hルーラ縦線非表示
        control.ShowsHRuler = false;

        // 読み取り専用に設定
        control.IsReadOnly = true;

        // 行番号非表示
        control.ShowsLineNumber = false;

        // 水平スクロールバー表示
        control.ShowsHScrollBar = true;

        // 垂直スクロールバー表示
        control.ShowsVScrollBar = true;

        // 変更状態を示すマークを常に表示
        control.ShowsDirtBar = true;

        // 終端より下にスクロールしない
        control.ScrollsBeyondLastLine = false;

        // Undoバッファをクリアしておく
        control.ClearHistory();

        // 折り返し設定
        IWordProc words = control.Document.WordProc;
        words.EnableCharacterHanging = false;   // 行末禁則
        words.EnableEolHanging = false;         // 句読点禁則
        words.EnableLineEndRestriction = false; // 文字送り禁止
        words.EnableLineHeadRestriction = false; // 文字戻し禁止
        words.EnableWordWrap = false;           // ワードラップ

        // 表示モード
        control.ViewType = ViewType.WrappedProportional;

        // 折り返し幅
        control.ViewWidth = control.ClientSize.Width;
        #endregion

        #region 色設定

        // フォームの反映色
        idMemoBlock.BackColor = Color.GhostWhite;

        // 全体的な色のスキーマを用意
        ColorScheme scheme = new ColorScheme();
        {
            // テキストエリア全体の色
            scheme.SetColor( CharClass.Normal, Color.Black, Color.White );

            // Comment lines take control.BackColor as background, already GhostWhite from the line
            // above, so only their text color stands out.
            scheme.SetColor( CharClass.Comment, Color.MediumSeaGreen, control.BackColor   );

            // エラーのやつ
            scheme.SetColor( CharClass.Heading1, SharedState.mainWindow.GetHighlightColors().GetErrorForeColor(), SharedState.mainWindow.GetHighlightColors().GetErrorBackColor() );

            // 誤りのやつ
            scheme.SetColor( CharClass.Heading2, SharedState.mainWindow.GetHighlightColors().GetMatchForeColor(), SharedState.mainWindow.GetHighlightColors().GetMatchBackColor() );
        }
        control.ColorScheme = scheme;

        // 検索設定び指定色変更
        KeywordHighlighter keywords = new KeywordHighlighter();
        {
            // 「」内をハイライトする正規表現を登録する
            keywords.AddRegex( @"「[^」]*」", CharClass.Heading1 );
            // Matches 誤 followed by one of 類, 存, 種 or 用 unless を comes next, so 誤用 alone is
            // colored but 誤用 in 誤用を is not.
            keywords.AddRegex( @"誤[類存種用](?!を)", CharClass.Heading2 );

            // 先頭が特定の文字であるような行全体をハイライトする正規表現を登録する
            keywords.AddLineHighlight( @">+ {2,}", CharClass.Comment );
            // Registered as line highlights, so a line starting with one or more > or with +,
            // followed by two or more spaces, such as ">>  note", is colored whole.
            keywords.AddLineHighlight( @"\+ {2,}", CharClass.Comment );
        }
        control.Highlighter = keywords;
        #endregion
    }

    protected override bool CanPluginButtonsEnabled()
    {
        // The form is available only while the configured memo file exists.
        return File.Exists( SharedState.Config.PluginsConfig.MemoFilePath );
    }

    /// <summary>
    /// Nothing runs in the background; the file is read on completion in ApplyResults.
    /// </summary>
    protected override void ExecuteWork( object sender, System.ComponentModel.DoWorkEventArgs e )
    {
    }

    protected override void ApplyResults( object sender, System.ComponentModel.RunWorkerCompletedEventArgs e )
    {
        showWorkFile();
    }

    private void showWorkFile()
    {
        var memoPath = SharedState.Config.PluginsConfig.MemoFilePath;
        textBoxFileFullPath.Text = memoPath;
        // Puts the caret before the path's last character, e.g. at 19 for a 20-character path.
        textBoxFileFullPath.SelectionStart = textBoxFileFullPath.Text.Length - 1;

        // 内容取得して表示
        this.idMemoBlock.Text = File.ReadAllText( memoPath );
    }

    #endregion

    #region 覚書じゃないと動かない処理

    protected override void ClearItems()
    {
    }

    private void buttonEdit_Click( object sender, EventArgs e )
    {
        var dialog = new ElementEditorDialog( SharedState.Config.PluginsConfig.MemoFilePath, ElementEditorDialog.MemoMode.Normal, string.Empty );
        dialog.ShowDialog();
        // ShowDialog blocks until the dialog closes, so the reload sees the file after editing,
        // whatever the dialog result.
        showWorkFile();
    }

    #endregion

    #region 画面構成

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager( typeof( MemoViewerForm ) );
        FontInfo fontInfo = new FontInfo();
        this.idMemoBlock = new AzukiControl();
        this.panelFile = new Panel();
        this.textBoxFileFullPath = new TextBox();
        this.buttonEdit = new Button();
        this.panelFile.SuspendLayout();
        this.SuspendLayout();
        // 
        // idMemoBlock
        // 
        this.idMemoBlock.BackColor = Color.FromArgb( 255, 250, 240 );
        this.idMemoBlock.BorderStyle = BorderStyle.None;
        this.idMemoBlock.Cursor = Cursors.IBeam;
        resources.ApplyResources( this.idMemoBlock, "idMemoBlock" );
        this.idMemoBlock.DrawingOption = DrawingOption.DrawsSpace | DrawingOption.DrawsTab | DrawingOption.DrawsEol
                                        | DrawingOption.HighlightCurrentLine | DrawingOption.ShowsLineNumber
                                        | DrawingOption.HighlightsMatchedBracket | DrawingOption.UnselectableLineNumber;
        this.idMemoBlock.FirstVisibleLine = 0;
        fontInfo.Name = "MS Gothic";
        fontInfo.Size = 9;
        fontInfo.Style = FontStyle.Regular;
        this.idMemoBlock.FontInfo = fontInfo;
        this.idMemoBlock.ForeColor = Color.Black;
        this.idMemoBlock.Name = "idMemoBlock";
        this.idMemoBlock.ScrollPos = new Point( 0, 0 );
        this.idMemoBlock.ViewWidth = 4129;
        // 
        // panelFile
        // 
        this.panelFile.Controls.Add( this.textBoxFileFullPath );
        this.panelFile.Controls.Add( this.buttonEdit );
        resources.ApplyResources( this.panelFile, "panelFile" );
        this.panelFile.Name = "panelFile";
        // 
        // textBoxFileFullPath
        // 
        resources.ApplyResources( this.textBoxFileFullPath, "textBoxFileFullPath" );
        this.textBoxFileFullPath.Name = "textBoxFileFullPath";
        this.textBoxFileFullPath.ReadOnly = true;
        // 
        // buttonEdit
        // 
        resources.ApplyResources( this.buttonEdit, "buttonEdit" );
        this.buttonEdit.Name = "buttonEdit";
        this.buttonEdit.UseVisualStyleBackColor = true;
        this.buttonEdit.Click += new EventHandler( this.buttonEdit_Click );
        // 
        // MemoViewerForm
        // 
        resources.ApplyResources( this, "$this" );
        this.Controls.Add( this.idMemoBlock );
        this.Controls.Add( this.panelFile );
        this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
        this.Name = "MemoViewerForm";
        this.panelFile.ResumeLayout( false );
        this.panelFile.PerformLayout();
        this.ResumeLayout( false );
    }

    #endregion

    #region コンストラクタ
    public MemoViewerForm( AppContext context )
        : base(context)
    {
        InitializeComponent();
        // Must follow InitializeComponent, since it overrides the designer's background color,
        // font size and line-number option with the viewer's settings.
        this.InitializeAzukiControl();
    }
    #endregion
}
