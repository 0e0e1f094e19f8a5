/*
 * Settings page for the English typo MixFilePath: Load copies the saved path into the text box,
 * SaveSettings copies the box back, one button picks a file by dialog and the other opens the
 * named file.
 */
using System;
using System.Windows.Forms;
using Sgry.Azuki;
using Sgry.Azuki.Highlighter;
using Sgry.Azuki.WinForms;

/// <summary>
/// Settings page for the single MixFilePath value.
/// </summary>
public sealed class MixFileSettingsControl : EditorFormBase
{
    private System.ComponentModel.IContainer components = null;

    private Label label1;
    private Button logOpenButton;
    private TextBox logPathText;
    private Button logFileSelectButton;

    public MixFileSettingsControl()
    {
        InitializeComponent();
    }

    public override string GetConfigKey() => ResourceStrings2.GetText07();

    /// <summary>
    /// This is wired to Load, which fires after the base marks the page shown, so a later save
    /// writes this box back to the config.
    /// </summary>
    private void form_Load(object? sender, EventArgs e)
    {
        var text = SharedState.Config.TypoConfigEn.MixFilePath;

        logPathText.Text = text;
    }

    /// <summary>
    /// 保存処理
    /// </summary>
    protected override void SaveSettings()
    {
        // The path is stored as typed, even when it is empty or names no existing file.
        SharedState.Config.TypoConfigEn.MixFilePath = logPathText.Text;
    }

    private void logFileSelectButton_Click(object sender, EventArgs e)
    {
        // Uses the box text as it stands, so an unsaved edit is opened rather than the stored
        // value.
        FileOpener.Open(logPathText.Text, this, ElementEditorDialog.MemoMode.None, string.Empty);
    }

    /// <summary>
    /// Wired to logOpenButton in InitializeComponent; shows a file dialog and puts the chosen name
    /// in the box.
    /// </summary>
    private void logPathSelectButton_Click(object sender, EventArgs e)
    {
        OpenFileDialog ofd = new OpenFileDialog();

        // Cancelling leaves the box unchanged; a chosen name reaches the config only through
        // SaveSettings.
        if (ofd.ShowDialog() == DialogResult.OK)
        {
            logPathText.Text = ofd.FileName;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Also hooks form_Load to Load, which is how the stored path reaches the box.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MixFileSettingsControl));
        label1 = new Label();
        logOpenButton = new Button();
        logPathText = new TextBox();
        logFileSelectButton = new Button();
        this.SuspendLayout();
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        label1.Name = "label1";
        // 
        // logOpenButton
        // 
        resources.ApplyResources(this.logOpenButton, "logOpenButton");
        logOpenButton.Name = "logOpenButton";
        logOpenButton.UseVisualStyleBackColor = true;
        logOpenButton.Click += new EventHandler(logPathSelectButton_Click);
        // 
        // logPathText
        // 
        resources.ApplyResources(this.logPathText, "logPathText");
        logPathText.Name = "logPathText";
        // 
        // logFileSelectButton
        // 
        resources.ApplyResources(this.logFileSelectButton, "logFileSelectButton");
        logFileSelectButton.Name = "logFileSelectButton";
        logFileSelectButton.UseVisualStyleBackColor = true;
        logFileSelectButton.Click += new EventHandler(logFileSelectButton_Click);
        // 
        // MixFileSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.logPathText);
        this.Controls.Add(this.logFileSelectButton);
        this.Controls.Add(this.logOpenButton);
        this.Controls.Add(this.label1);
        this.Name = "ReadingLogForm";
        this.Load += new EventHandler(form_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
