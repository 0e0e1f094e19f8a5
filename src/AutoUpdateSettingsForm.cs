/*
 * Lets the user pick the update channel (stable, beta or develop) stored in the shared auto-update
 * config. The constructor builds the controls, then checks the radio button that matches the
 * current config value. SaveSettings writes the checked button's channel back, so the config
 * changes only when it runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GALNOTO.Config.SubConfig.AutoUpdate;

/// <summary>
/// 自動更新の種類を設定します。
/// </summary>
public sealed class AutoUpdateSettingsForm : EditorFormBase
{
    private IContainer? components = null;

    private GroupBox updateTypeGroupBox;

    private RadioButton developRadioButton;

    private RadioButton betaRadioButton;

    private RadioButton stableRadioButton;

    private Label descriptionLabel;

    public AutoUpdateSettingsForm()
    {
        InitializeComponent();

        // InitializeComponent must run first, because the radio buttons are null until it creates
        // them. A Type outside these three cases leaves no button checked.
        switch (SharedState.Config.AutoUpdateConfig.Type)
        {
            case UpdateType.StableVersion:
                stableRadioButton.Checked = true;
                break;
            case UpdateType.BetaVersion:
                betaRadioButton.Checked = true;
                break;
            case UpdateType.DevelopVersion:
                developRadioButton.Checked = true;
                break;
        }
    }

    public override string GetConfigKey()
    {
        return ResourceStrings2.GetText02();
    }

    protected override void SaveSettings()
    {
        // If no button is checked, the config keeps its previous value.
        if (stableRadioButton.Checked)
        {
            SharedState.Config.AutoUpdateConfig.Type = UpdateType.StableVersion;
        }
        else if (betaRadioButton.Checked)
        {
            SharedState.Config.AutoUpdateConfig.Type = UpdateType.BetaVersion;
        }
        else if (developRadioButton.Checked)
        {
            SharedState.Config.AutoUpdateConfig.Type = UpdateType.DevelopVersion;
        }
    }

    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns components, so here only the base disposal does any
        // work.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdateSettingsForm));
        updateTypeGroupBox = new System.Windows.Forms.GroupBox();
        developRadioButton = new System.Windows.Forms.RadioButton();
        betaRadioButton = new System.Windows.Forms.RadioButton();
        stableRadioButton = new System.Windows.Forms.RadioButton();
        descriptionLabel = new System.Windows.Forms.Label();
        updateTypeGroupBox.SuspendLayout();
        base.SuspendLayout();
        updateTypeGroupBox.Controls.Add(developRadioButton);
        updateTypeGroupBox.Controls.Add(betaRadioButton);
        updateTypeGroupBox.Controls.Add(stableRadioButton);
        updateTypeGroupBox.Controls.Add(descriptionLabel);
        resources.ApplyResources(updateTypeGroupBox, StringTable.sv(-2018581164));
        updateTypeGroupBox.Name = StringTable.sv(-2018581164);
        updateTypeGroupBox.TabStop = false;
        resources.ApplyResources(developRadioButton, StringTable.sv(-2018577947));
        developRadioButton.Name = StringTable.sv(-2018577947);
        developRadioButton.UseVisualStyleBackColor = true;
        resources.ApplyResources(betaRadioButton, StringTable.sv(-2018577921));
        betaRadioButton.Name = StringTable.sv(-2018577921);
        betaRadioButton.UseVisualStyleBackColor = true;
        resources.ApplyResources(stableRadioButton, StringTable.sv(-2018577964));
        stableRadioButton.Name = StringTable.sv(-2018577964);
        stableRadioButton.UseVisualStyleBackColor = true;
        resources.ApplyResources(descriptionLabel, StringTable.sv(-2018580803));
        descriptionLabel.Name = StringTable.sv(-2018580803);
        resources.ApplyResources(this, StringTable.sv(-2018581101));
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.Controls.Add(updateTypeGroupBox);
        base.Name = StringTable.sv(-2018578004);
        updateTypeGroupBox.ResumeLayout(false);
        updateTypeGroupBox.PerformLayout();
        base.ResumeLayout(false);
    }
}
