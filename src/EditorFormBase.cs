/*
 * Base user control for editor pages: it records when the control has loaded so that saving runs
 * only after a load, and it sets up Azuki editors with a colour scheme and a highlighter that
 * marks ":" lines in the DocComment class.
 */
using System;
using System.Windows.Forms;
using Sgry.Azuki;
using Sgry.Azuki.Highlighter;
using Sgry.Azuki.WinForms;

/// <summary>
/// UIのコントロールのベース
/// </summary>
public class EditorFormBase : UserControl
{
    /// <summary>
    /// Set only in OnLoad and never cleared, so a page that was never loaded never runs
    /// SaveSettings.
    /// </summary>
    private bool isShown; // フォームが表示済みかどうか

    private System.ComponentModel.IContainer? components = null;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public EditorFormBase()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// ページ名を取得
    /// </summary>
    /// <returns>ページ名</returns>
    public virtual string GetConfigKey() => string.Empty;

    /// <summary>
    /// Sealed so derived pages cannot override load handling and leave isShown unset; the flag is
    /// set before base.OnLoad raises the Load event.
    /// </summary>
    protected sealed override void OnLoad(EventArgs e)
    {
        this.isShown = true;

        base.OnLoad(e);
    }

    /// <summary>
    /// データ保存
    /// </summary>
    public void SaveSettingsIfLoaded()
    {
        //非表示のときは保存処理を行わない
        if (this.isShown)
        {
            this.SaveSettings();
        }
    }

    /// <summary>
    /// 保存処理
    /// </summary>
    protected virtual void SaveSettings()
    {
    }

    /// <summary>
    /// Replaces the editor's colour scheme and highlighter and clears its text, so calling it on an
    /// editor that already holds text discards that text. DocComment is drawn in SeaGreen over the
    /// control's current BackColor, read before the new scheme's white background is assigned.
    /// </summary>
    public void ConfigureEditor(AzukiControl _azk)
    {
        _azk.ShowsHScrollBar = false;
        var colorScheme = new ColorScheme();
        colorScheme.SetColor(CharClass.DocComment, System.Drawing.Color.SeaGreen, _azk.BackColor);
        colorScheme.BackColor = System.Drawing.Color.White;
        var hl = new KeywordHighlighter();
        hl.AddLineHighlight(":", CharClass.DocComment);
        _azk.ColorScheme = colorScheme;
        _azk.Highlighter = hl;
        _azk.Text = string.Empty;
    }

    /// <summary>
    /// 後始末を行います。
    /// </summary>
    /// <param name="disposing">マネージとアンマネージ両方のリソースを破棄する場合はtrueをしてされます。アンマネージリソースのみの場合はfalseがしてされます。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // EditorFormBase
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "BaseForm";
        this.Size = new System.Drawing.Size(444, 407);
        this.ResumeLayout(false);
    }

    #endregion
}
