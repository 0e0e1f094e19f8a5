/*
 * A settings page with two path boxes, one for the typo list and one for the NG word list, each
 * with a button that picks a file and a button that opens the file named in the box. Load copies
 * both paths from SharedState.Config.TypoConfigEn into the boxes, and SaveSettings writes the box
 * text back. Layout and captions come from resources applied in InitializeComponent.
 */
using System;
using System.Windows.Forms;
using Sgry.Azuki;
using Sgry.Azuki.Highlighter;
using Sgry.Azuki.WinForms;

/// <summary>
/// Settings page for the typo and forbidden-word list paths, which are loaded and saved together.
/// </summary>
public sealed class TypoSettingsControl : EditorFormBase
{
    private System.ComponentModel.IContainer components = null;

    private TextBox typoText;
    private Button typoOpenButton;
    private Button typoSelectButton;
    private Label label1;
    private GroupBox groupBoxGiji;
    private GroupBox groupBoxNg;
    private Label label2;
    private Button ngOpenButton;
    private TextBox ngText;
    private Button ngFileSelectButton;

    public TypoSettingsControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// This text is the page's name in the settings dialog list.
    /// </summary>
    public override string GetConfigKey() => ResourceStrings2.GetText14();

    /// <summary>
    /// 保存処理
    /// </summary>
    protected override void SaveSettings()
    {
        // Both paths are stored as typed, even when empty or not yet existing.
        SharedState.Config.TypoConfigEn.TypoFilePath = typoText.Text;

        SharedState.Config.TypoConfigEn.NGFilePath = ngText.Text;
    }

    /// <summary>
    /// Runs on each Load event and replaces whatever the boxes hold with the stored paths.
    /// </summary>
    private void form_Load(object? sender, EventArgs e)
    {
        typoText.Text = SharedState.Config.TypoConfigEn.TypoFilePath;
        ngText.Text = SharedState.Config.TypoConfigEn.NGFilePath;
    }

    private void typoSelectButton_Click(object sender, EventArgs e)
    {
        OpenTypoSelectButton(typoText);
    }

    /// <summary>
    /// Both select buttons share this. The parameter hides the typoText field, so it fills
    /// whichever box is passed in.
    /// </summary>
    private void OpenTypoSelectButton(TextBox typoText)
    {
        OpenFileDialog ofd = new OpenFileDialog();

        // Cancel leaves the box as it was.
        if (ofd.ShowDialog() == DialogResult.OK)
        {
            typoText.Text = ofd.FileName;
        }
    }

    private void typoOpenButton_Click(object sender, EventArgs e)
    {
        // This opens the path currently in the box, including edits not yet saved.
        FileOpener.Open(typoText.Text, this, ElementEditorDialog.MemoMode.None, string.Empty);
    }

    /// <summary>
    /// InitializeComponent wires this to ngOpenButton, so that button picks the NG file.
    /// </summary>
    private void ngSelectButton_Click(object sender, EventArgs e)
    {
        OpenTypoSelectButton(ngText);
    }

    /// <summary>
    /// InitializeComponent wires this to ngFileSelectButton, which opens the path in ngText.
    /// </summary>
    private void ngFileSelectButton_Click(object sender, EventArgs e)
    {
        FileOpener.Open(ngText.Text, this, ElementEditorDialog.MemoMode.None, string.Empty);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TypoSettingsControl));
        typoText = new TextBox();
        typoOpenButton = new Button();
        typoSelectButton = new Button();
        label1 = new Label();
        groupBoxGiji = new GroupBox();
        groupBoxNg = new GroupBox();
        label2 = new Label();
        ngOpenButton = new Button();
        ngText = new TextBox();
        ngFileSelectButton = new Button();
        groupBoxGiji.SuspendLayout();
        groupBoxNg.SuspendLayout();
        this.SuspendLayout();
        // 
        // typoText
        // 
        resources.ApplyResources(this.typoText, "typoText");
        typoText.Name = "typoText";
        // 
        // typoOpenButton
        // 
        resources.ApplyResources(this.typoOpenButton, "typoOpenButton");
        typoOpenButton.Name = "typoOpenButton";
        typoOpenButton.UseVisualStyleBackColor = true;
        typoOpenButton.Click += new EventHandler(typoOpenButton_Click);
        // 
        // typoSelectButton
        // 
        resources.ApplyResources(this.typoSelectButton, "typoSelectButton");
        typoSelectButton.Name = "typoSelectButton";
        typoSelectButton.UseVisualStyleBackColor = true;
        typoSelectButton.Click += new EventHandler(typoSelectButton_Click);
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        label1.Name = "label1";
        // 
        // groupBoxGiji
        // 
        resources.ApplyResources(this.groupBoxGiji, "groupBoxGiji");
        groupBoxGiji.Controls.Add(this.label1);
        groupBoxGiji.Controls.Add(this.typoSelectButton);
        groupBoxGiji.Controls.Add(this.typoText);
        groupBoxGiji.Controls.Add(this.typoOpenButton);
        groupBoxGiji.Name = "groupBoxGiji";
        groupBoxGiji.TabStop = false;
        // 
        // groupBoxNg
        // 
        resources.ApplyResources(this.groupBoxNg, "groupBoxNg");
        groupBoxNg.Controls.Add(this.label2);
        groupBoxNg.Controls.Add(this.ngOpenButton);
        groupBoxNg.Controls.Add(this.ngText);
        groupBoxNg.Controls.Add(this.ngFileSelectButton);
        groupBoxNg.Name = "groupBoxNg";
        groupBoxNg.TabStop = false;
        // 
        // label2
        // 
        resources.ApplyResources(this.label2, "label2");
        label2.Name = "label2";
        // 
        // ngOpenButton
        // 
        resources.ApplyResources(this.ngOpenButton, "ngOpenButton");
        ngOpenButton.Name = "ngOpenButton";
        ngOpenButton.UseVisualStyleBackColor = true;
        ngOpenButton.Click += new EventHandler(ngSelectButton_Click);
        // 
        // ngText
        // 
        resources.ApplyResources(this.ngText, "ngText");
        ngText.Name = "ngText";
        // 
        // ngFileSelectButton
        // 
        resources.ApplyResources(this.ngFileSelectButton, "ngFileSelectButton");
        ngFileSelectButton.Name = "ngFileSelectButton";
        ngFileSelectButton.UseVisualStyleBackColor = true;
        ngFileSelectButton.Click += new EventHandler(ngFileSelectButton_Click);
        // 
        // TypoSettingsControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.groupBoxNg);
        this.Controls.Add(this.groupBoxGiji);
        this.Name = "TypoWordForm";
        this.Load += new EventHandler(form_Load);
        groupBoxGiji.ResumeLayout(false);
        groupBoxGiji.PerformLayout();
        groupBoxNg.ResumeLayout(false);
        groupBoxNg.PerformLayout();
        this.ResumeLayout(false);
    }
}
