/*
 * Shows seven boolean flags of the shared general configuration as check boxes and writes them
 * back. The constructor copies each flag into its check box after InitializeComponent creates the
 * controls, and SaveSettings copies each check box back into the same flag. The two methods pair
 * up field by field, so a new setting needs a check box in InitializeComponent and a matching line
 * in both. All state lives in SharedState.Config.GeneralConfig, which other code reads directly.
 */
using System.Windows.Forms;

/// <summary>
/// 全般設定
/// </summary>
public sealed class GeneralOptionsPanel : EditorFormBase
{
    /// <summary>
    /// Returns the value of ResourceStrings2.GetText06 unchanged as this panel's key.
    /// </summary>
    public override string GetConfigKey()
    {
        return ResourceStrings2.GetText06();
    }

    /// <summary>
    /// 全般設定を保存します。
    /// </summary>
    protected override void SaveSettings()
    {
        // Writes straight into the shared configuration object, so any code reading
        // SharedState.Config sees the new values as soon as this runs; nothing in this method
        // writes them anywhere else.
        SharedState.Config.GeneralConfig.EnableAutoInput = this.enableAutoInput.Checked;
        // The flag keeps its negative sense: a checked box means the clipboard viewer is disabled,
        // unlike the Enable flags around it.
        SharedState.Config.GeneralConfig.DisableClipboardViewer = this.hmenu_DisableClipboardViewer.Checked;
        SharedState.Config.GeneralConfig.EnableDisplayParagraphNumberAlert = this.enableAlertParapgraphNumber.Checked;
        SharedState.Config.GeneralConfig.EnableComment = this.checkBoxCommentUse.Checked;
        SharedState.Config.GeneralConfig.EnableCommentAboveDescriptionTitle = this.checkBoxCommentAboveTitle.Checked;
        // The configuration property is spelled EnableCommentAfteDoubleSlash and must be used as
        // it stands here and in the constructor.
        SharedState.Config.GeneralConfig.EnableCommentAfteDoubleSlash = this.checkBoxCommentAfterDoubleSlash.Checked;
        SharedState.Config.GeneralConfig.EnableCommentAfterParagraphNumber = this.checkBoxCommentAfterParagraphNumber.Checked;
    }

    /// <summary>
    /// WindowsフォームデザイナによってGeneralOptionsPanelを初期化します。
    /// </summary>
    public GeneralOptionsPanel()
    {
        // Must run first, because the check box fields are null until InitializeComponent creates
        // them and the assignments below would throw.
        InitializeComponent();

        // Values are read once, when the panel is built; later changes to the configuration only
        // show up in a newly created panel.
        this.enableAutoInput.Checked = SharedState.Config.GeneralConfig.EnableAutoInput;
        this.hmenu_DisableClipboardViewer.Checked = SharedState.Config.GeneralConfig.DisableClipboardViewer;
        this.enableAlertParapgraphNumber.Checked = SharedState.Config.GeneralConfig.EnableDisplayParagraphNumberAlert;
        this.checkBoxCommentUse.Checked = SharedState.Config.GeneralConfig.EnableComment;
        this.checkBoxCommentAboveTitle.Checked = SharedState.Config.GeneralConfig.EnableCommentAboveDescriptionTitle;
        this.checkBoxCommentAfterDoubleSlash.Checked = SharedState.Config.GeneralConfig.EnableCommentAfteDoubleSlash;
        this.checkBoxCommentAfterParagraphNumber.Checked = SharedState.Config.GeneralConfig.EnableCommentAfterParagraphNumber;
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
        // Runs whether or not components is null, so the base control releases its own resources
        // in every case.
        base.Dispose(disposing);
    }

    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources =
            new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionsPanel));
        this.enableAutoInput = new System.Windows.Forms.CheckBox();
        this.hint_small_text = new System.Windows.Forms.Label();
        this.groupBox = new System.Windows.Forms.GroupBox();
        this.hint_small_text6 = new System.Windows.Forms.Label();
        this.hint_small_text4 = new System.Windows.Forms.Label();
        this.hint_small_text3 = new System.Windows.Forms.Label();
        this.checkBoxCommentAfterParagraphNumber = new System.Windows.Forms.CheckBox();
        this.checkBoxCommentAfterDoubleSlash = new System.Windows.Forms.CheckBox();
        this.checkBoxCommentAboveTitle = new System.Windows.Forms.CheckBox();
        this.checkBoxCommentUse = new System.Windows.Forms.CheckBox();
        this.enableAlertParapgraphNumber = new System.Windows.Forms.CheckBox();
        this.hmenu_DisableClipboardViewer = new System.Windows.Forms.CheckBox();
        this.hint_red = new System.Windows.Forms.Label();
        this.groupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // enableAutoInput
        // 
        resources.ApplyResources(this.enableAutoInput, "enableAutoInput");
        this.enableAutoInput.Name = "enableAutoInput";
        this.enableAutoInput.UseVisualStyleBackColor = true;
        // 
        // hint_small_text
        // 
        resources.ApplyResources(this.hint_small_text, "hint_small_text");
        this.hint_small_text.ForeColor = System.Drawing.Color.Gray;
        this.hint_small_text.Name = "hint_small_text";
        // 
        // groupBox
        // 
        this.groupBox.Controls.Add(this.hint_small_text6);
        this.groupBox.Controls.Add(this.hint_small_text4);
        this.groupBox.Controls.Add(this.hint_small_text3);
        this.groupBox.Controls.Add(this.checkBoxCommentAfterParagraphNumber);
        this.groupBox.Controls.Add(this.checkBoxCommentAfterDoubleSlash);
        this.groupBox.Controls.Add(this.checkBoxCommentAboveTitle);
        this.groupBox.Controls.Add(this.checkBoxCommentUse);
        this.groupBox.Controls.Add(this.enableAlertParapgraphNumber);
        this.groupBox.Controls.Add(this.hmenu_DisableClipboardViewer);
        this.groupBox.Controls.Add(this.enableAutoInput);
        this.groupBox.Controls.Add(this.hint_red);
        this.groupBox.Controls.Add(this.hint_small_text);
        resources.ApplyResources(this.groupBox, "groupBox");
        this.groupBox.Name = "groupBox";
        this.groupBox.TabStop = false;
        // 
        // hint_small_text6
        // 
        resources.ApplyResources(this.hint_small_text6, "hint_small_text6");
        this.hint_small_text6.ForeColor = System.Drawing.Color.Gray;
        this.hint_small_text6.Name = "hint_small_text6";
        // 
        // hint_small_text4
        // 
        resources.ApplyResources(this.hint_small_text4, "hint_small_text4");
        this.hint_small_text4.ForeColor = System.Drawing.Color.Gray;
        this.hint_small_text4.Name = "hint_small_text4";
        // 
        // hint_small_text3
        // 
        resources.ApplyResources(this.hint_small_text3, "hint_small_text3");
        this.hint_small_text3.ForeColor = System.Drawing.Color.Gray;
        this.hint_small_text3.Name = "hint_small_text3";
        // 
        // checkBoxCommentAfterParagraphNumber
        // 
        resources.ApplyResources(this.checkBoxCommentAfterParagraphNumber, "checkBoxCommentAfterParagraphNumber");
        this.checkBoxCommentAfterParagraphNumber.Name = "checkBoxCommentAfterParagraphNumber";
        this.checkBoxCommentAfterParagraphNumber.UseVisualStyleBackColor = true;
        // 
        // checkBoxCommentAfterDoubleSlash
        // 
        resources.ApplyResources(this.checkBoxCommentAfterDoubleSlash, "checkBoxCommentAfterDoubleSlash");
        this.checkBoxCommentAfterDoubleSlash.Name = "checkBoxCommentAfterDoubleSlash";
        this.checkBoxCommentAfterDoubleSlash.UseVisualStyleBackColor = true;
        // 
        // checkBoxCommentAboveTitle
        // 
        resources.ApplyResources(this.checkBoxCommentAboveTitle, "checkBoxCommentAboveTitle");
        this.checkBoxCommentAboveTitle.Name = "checkBoxCommentAboveTitle";
        this.checkBoxCommentAboveTitle.UseVisualStyleBackColor = true;
        // 
        // checkBoxCommentUse
        // 
        resources.ApplyResources(this.checkBoxCommentUse, "checkBoxCommentUse");
        this.checkBoxCommentUse.Name = "checkBoxCommentUse";
        this.checkBoxCommentUse.UseVisualStyleBackColor = true;
        // 
        // enableAlertParapgraphNumber
        // 
        resources.ApplyResources(this.enableAlertParapgraphNumber, "enableAlertParapgraphNumber");
        this.enableAlertParapgraphNumber.Name = "enableAlertParapgraphNumber";
        this.enableAlertParapgraphNumber.UseVisualStyleBackColor = true;
        // 
        // hmenu_DisableClipboardViewer
        // 
        resources.ApplyResources(this.hmenu_DisableClipboardViewer, "hmenu_DisableClipboardViewer");
        this.hmenu_DisableClipboardViewer.ForeColor = System.Drawing.SystemColors.ControlText;
        this.hmenu_DisableClipboardViewer.Name = "hmenu_DisableClipboardViewer";
        this.hmenu_DisableClipboardViewer.UseVisualStyleBackColor = true;
        // 
        // hint_red
        // 
        resources.ApplyResources(this.hint_red, "hint_red");
        this.hint_red.ForeColor = System.Drawing.Color.Red;
        this.hint_red.Name = "hint_red";
        // 
        // GeneralOptionsPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.groupBox);
        this.Name = "GeneralConfigForm";
        this.groupBox.ResumeLayout(false);
        this.groupBox.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.CheckBox enableAutoInput;
    private System.Windows.Forms.Label hint_small_text;
    private System.Windows.Forms.GroupBox groupBox;
    private System.Windows.Forms.Label hint_red;
    private System.Windows.Forms.CheckBox hmenu_DisableClipboardViewer;
    private System.Windows.Forms.CheckBox enableAlertParapgraphNumber;
    private System.Windows.Forms.Label hint_small_text6;
    private System.Windows.Forms.Label hint_small_text4;
    private System.Windows.Forms.Label hint_small_text3;
    private System.Windows.Forms.CheckBox checkBoxCommentAfterParagraphNumber;
    private System.Windows.Forms.CheckBox checkBoxCommentAfterDoubleSlash;
    private System.Windows.Forms.CheckBox checkBoxCommentAboveTitle;
    private System.Windows.Forms.CheckBox checkBoxCommentUse;

    #endregion
}
