/*
 * A settings page that mirrors three boolean options of the shared general configuration in check
 * boxes: the load handler copies them in, and SaveSettings copies them back. The edit button
 * instead changes the claim configuration's element list at once, outside SaveSettings, and only
 * when its dialog closes with OK.
 */
using System;
using System.Windows.Forms;

public sealed class SettingsForm : EditorFormBase
{
    private System.ComponentModel.IContainer components;
    private GroupBox commentGroupBox;
    private CheckBox ConfigUserControl1;
    private Label noteLabel2;
    private CheckBox ConfigUserControl;
    private GroupBox claimGroupBox;
    private CheckBox Check36ofOnlyClaim1;
    private Label noteLabel1;
    private Button editCommentSyntaxButton;
    private Label editCommentSyntaxLabel;
    private Label noteLabel3;

    public SettingsForm()
    {
        InitializeComponent();
    }

    public override string GetConfigKey()
    {
        return ResourceStrings2.GetText03();
    }

    private void SettingsForm_Load(object sender, EventArgs e)
    {
        // ConfigUserControl holds the double-slash option and ConfigUserControl1 holds the bracket
        // option, and SaveSettings must keep the same pairing.
        ConfigUserControl.Checked = SharedState.Config.GeneralConfig.EnableToRegardDoubleSlashAsComment;
        ConfigUserControl1.Checked = SharedState.Config.GeneralConfig.EnableToRegardBracketAsComment;
        Check36ofOnlyClaim1.Checked = SharedState.Config.GeneralConfig.Check36ofOnlyClaim1;
    }

    protected override void SaveSettings()
    {
        SharedState.Config.GeneralConfig.EnableToRegardDoubleSlashAsComment = ConfigUserControl.Checked;
        SharedState.Config.GeneralConfig.EnableToRegardBracketAsComment = ConfigUserControl1.Checked;
        SharedState.Config.GeneralConfig.Check36ofOnlyClaim1 = Check36ofOnlyClaim1.Checked;
    }

    private void EditCommentSyntaxButton_Click(object sender, EventArgs e)
    {
        using (var dialog = new ElementEditorDialog(SharedState.Config.ClaimConfig.Elements, "その他の構文を編集してください。"))
        {
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Cancelling leaves the existing element list untouched, while an accepted list
                // replaces it at once.
                SharedState.Config.ClaimConfig.Elements = dialog.GetElements();
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // The components container is released only on explicit disposal, not when called with
        // disposing set to false.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
        commentGroupBox = new GroupBox();
        noteLabel1 = new Label();
        noteLabel2 = new Label();
        ConfigUserControl = new CheckBox();
        ConfigUserControl1 = new CheckBox();
        claimGroupBox = new GroupBox();
        Check36ofOnlyClaim1 = new CheckBox();
        editCommentSyntaxButton = new Button();
        editCommentSyntaxLabel = new Label();
        noteLabel3 = new Label();
        commentGroupBox.SuspendLayout();
        claimGroupBox.SuspendLayout();
        SuspendLayout();

        commentGroupBox.Controls.Add(editCommentSyntaxButton);
        commentGroupBox.Controls.Add(editCommentSyntaxLabel);
        commentGroupBox.Controls.Add(noteLabel3);
        commentGroupBox.Controls.Add(noteLabel1);
        commentGroupBox.Controls.Add(noteLabel2);
        commentGroupBox.Controls.Add(ConfigUserControl);
        commentGroupBox.Controls.Add(ConfigUserControl1);
        resources.ApplyResources(commentGroupBox, "commentGroupBox");
        commentGroupBox.Name = "commentGroupBox";
        commentGroupBox.TabStop = false;

        resources.ApplyResources(noteLabel1, "noteLabel1");
        noteLabel1.ForeColor = System.Drawing.Color.Gray;
        noteLabel1.Name = "noteLabel1";

        resources.ApplyResources(noteLabel2, "noteLabel2");
        noteLabel2.ForeColor = System.Drawing.Color.Gray;
        noteLabel2.Name = "noteLabel2";

        resources.ApplyResources(ConfigUserControl, "ConfigUserControl");
        ConfigUserControl.Name = "ConfigUserControl";
        ConfigUserControl.UseVisualStyleBackColor = true;

        resources.ApplyResources(ConfigUserControl1, "ConfigUserControl1");
        ConfigUserControl1.Name = "ConfigUserControl1";
        ConfigUserControl1.UseVisualStyleBackColor = true;

        claimGroupBox.Controls.Add(Check36ofOnlyClaim1);
        resources.ApplyResources(claimGroupBox, "claimGroupBox");
        claimGroupBox.Name = "claimGroupBox";
        claimGroupBox.TabStop = false;

        resources.ApplyResources(Check36ofOnlyClaim1, "Check36ofOnlyClaim1");
        Check36ofOnlyClaim1.Name = "Check36ofOnlyClaim1";
        Check36ofOnlyClaim1.UseVisualStyleBackColor = true;

        resources.ApplyResources(editCommentSyntaxButton, "editCommentSyntaxButton");
        editCommentSyntaxButton.Name = "editCommentSyntaxButton";
        editCommentSyntaxButton.UseVisualStyleBackColor = true;
        editCommentSyntaxButton.Click += new EventHandler(EditCommentSyntaxButton_Click);

        resources.ApplyResources(editCommentSyntaxLabel, "editCommentSyntaxLabel");
        editCommentSyntaxLabel.Name = "editCommentSyntaxLabel";

        resources.ApplyResources(noteLabel3, "noteLabel3");
        noteLabel3.ForeColor = System.Drawing.Color.Gray;
        noteLabel3.Name = "noteLabel3";

        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(claimGroupBox);
        Controls.Add(commentGroupBox);
        Name = "SettingsForm";
        Load += new EventHandler(SettingsForm_Load);
        commentGroupBox.ResumeLayout(false);
        commentGroupBox.PerformLayout();
        claimGroupBox.ResumeLayout(false);
        claimGroupBox.PerformLayout();
        ResumeLayout(false);
    }
}
