/*
 * Edits a single file path kept in the shared title list configuration. The text box is filled
 * from the configuration on the Load event rather than in the constructor, and SaveSettings writes
 * its text back unchanged. One button hands the current text to FileOpener.Open in title-list
 * mode, and the other fills the text box from a file dialog.
 */
using System;
using System.Windows.Forms;
using EVNELOR.Action;
using EVNELOR.Data;

/// <summary>
/// 目次ファイル設定
/// </summary>
public sealed class TitleListOptionsPanel : EditorFormBase
{
    public override string GetConfigKey()
    {
        // Returns the value of ResourceStrings2.GetText13 unchanged as this panel's key.
        return ResourceStrings2.GetText13();
    }

    /// <summary>
    /// WindowsフォームデザイナによってTitleListOptionsPanelを初期化します。
    /// </summary>
    public TitleListOptionsPanel()
    {
        InitializeComponent();

        // Filling happens on Load, so the text box shows the configuration value as it is at that
        // moment rather than at construction.
        this.Load += new EventHandler(TitleListConfig_Form_Load);
    }

    /// <summary>
    /// ウインドウのロード時に、目次ファイルのパスを更新します。
    /// </summary>
    private void TitleListConfig_Form_Load(object sender, EventArgs e)
    {
        string path = SharedState.Config.TitleListConfig.TitleListFilePath;
        filepathTextbox.Text = path;
    }

    /// <summary>
    /// OKボタンが押下された場合に、目次ファイルの設定を保存します。
    /// </summary>
    protected override void SaveSettings()
    {
        // Stores whatever text is present, with no checks, so an empty string or a path to no file
        // is saved as is.
        SharedState.Config.TitleListConfig.TitleListFilePath = filepathTextbox.Text;
    }

    /// <summary>
    /// ファイルパスの入力テキストボックスの横にあるコピーボタンを押下時の制御
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
        // Opens the path in the text box, not the saved configuration value, so an edited but
        // unsaved path is the one opened.
        FileOpener.Open(filepathTextbox.Text, this, ElementEditorDialog.MemoMode.TitleList, string.Empty);
    }

    /// <summary>
    /// ファイルパスの入力テキストボックスの横あるあるファイルダイアログボタンを押下時の制御
    /// </summary>
    private void button3_Click(object sender, EventArgs e)
    {
        OpenFileDialog dlg = new OpenFileDialog();
        // If the dialog is cancelled, the text box keeps its previous contents. The dialog sets no
        // filter, so any file can be picked.
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            filepathTextbox.Text = dlg.FileName;
        }
    }

    #region Windowsフォーム デザイナで生成された処理メソッド

    /// <summary>
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
    /// デザイナ サポートに必要なメソッドです。
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitleListOptionsPanel));
        this.filepathTextbox = new System.Windows.Forms.TextBox();
        this.CopyButton = new System.Windows.Forms.Button();
        this.open_button = new System.Windows.Forms.Button();
        this.title_hint_small_text = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // filepathTextbox
        // 
        resources.ApplyResources(this.filepathTextbox, "filepathTextbox");
        this.filepathTextbox.Name = "filepathTextbox";
        // 
        // CopyButton
        // 
        resources.ApplyResources(this.CopyButton, "CopyButton");
        this.CopyButton.Name = "CopyButton";
        this.CopyButton.UseVisualStyleBackColor = true;
        this.CopyButton.Click += new System.EventHandler(this.button2_Click);
        // 
        // open_button
        // 
        resources.ApplyResources(this.open_button, "open_button");
        this.open_button.Name = "open_button";
        this.open_button.UseVisualStyleBackColor = true;
        this.open_button.Click += new System.EventHandler(this.button3_Click);
        // 
        // title_hint_small_text
        // 
        resources.ApplyResources(this.title_hint_small_text, "title_hint_small_text");
        this.title_hint_small_text.Name = "title_hint_small_text";
        // 
        // TitleListOptionsPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.filepathTextbox);
        this.Controls.Add(this.CopyButton);
        this.Controls.Add(this.open_button);
        this.Controls.Add(this.title_hint_small_text);
        this.Name = "TitleListConfigForm";
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TextBox filepathTextbox;
    private System.Windows.Forms.Button CopyButton;
    private System.Windows.Forms.Button open_button;
    private System.Windows.Forms.Label title_hint_small_text;

    #endregion
}
