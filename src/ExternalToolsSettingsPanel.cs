/*
 * Edits one external tool entry in the shared config. The constructor copies the first saved entry
 * into the text boxes, the select button fills the path box from a file dialog, and SaveSettings
 * swaps the whole entry list for a single entry built from the boxes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// 外部ツール設定パネル
/// </summary>
public sealed class ExternalToolsSettingsPanel : EditorFormBase
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.GroupBox SettingGroupBox;
    private System.Windows.Forms.Button FilePathSelectButton;
    private System.Windows.Forms.TextBox ArgumentTextBox;
    private System.Windows.Forms.TextBox FilePathTextBox;
    private System.Windows.Forms.TextBox NameTextBox;
    private System.Windows.Forms.Label ArgumentLabel;
    private System.Windows.Forms.Label FilePathLabel;
    private System.Windows.Forms.Label NameLabel;
    private System.Windows.Forms.Label Description;

    #region メソッド

    /// <summary>コンストラクタ</summary>
    public ExternalToolsSettingsPanel()
    {
        // Must run first, since the text boxes assigned below are created only here.
        InitializeComponent();

        // 保存済みの外部ツール (先頭の 1 件) を表示
        var info = SharedState.Config.ExternalToolsConfig.Infos.FirstOrDefault();
        // With no saved entry the boxes keep the empty text set by the designer.
        if (info != null)
        {
            NameTextBox.Text = info.DisplayName;
            FilePathTextBox.Text = info.FilePath;
            ArgumentTextBox.Text = info.Arguments;
        }
    }

    #region オーバーライド関連

    /// <summary>設定キー</summary>
    public override string GetConfigKey()
    {
        return ResourceStrings2.GetText05();
    }

    /// <summary>登録</summary>
    protected override void SaveSettings()
    {
        // NameTextBox is hidden, yet its text is still saved, so a display name loaded in the
        // constructor is written back unchanged.
        var Info = new GALNOTO.Config.SubConfig.ExternalTools.ExternalToolsInfo()
        {
            DisplayName = NameTextBox.Text,
            FilePath = FilePathTextBox.Text,
            Arguments = ArgumentTextBox.Text,
        };
        // Clearing before adding leaves exactly one entry; any entries after the first that were
        // loaded are dropped on save.
        SharedState.Config.ExternalToolsConfig.Infos.Clear();
        SharedState.Config.ExternalToolsConfig.Infos.Add(Info);
    }

    #endregion

    #region イベントハンドラ

    private void FilePathSelectButton_Click(object sender, EventArgs e)
    {
        using (OpenFileDialog ofd = new OpenFileDialog())
        {
            // Cancelling the dialog leaves the current path untouched; the using block disposes
            // the dialog either way.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                FilePathTextBox.Text = ofd.FileName;
            }
        }
    }

    #endregion

    #endregion

    #region コンポーネントデザイナで生成されたメソッド

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        this.SettingGroupBox = new System.Windows.Forms.GroupBox();
        this.FilePathSelectButton = new System.Windows.Forms.Button();
        this.ArgumentTextBox = new System.Windows.Forms.TextBox();
        this.FilePathTextBox = new System.Windows.Forms.TextBox();
        this.NameTextBox = new System.Windows.Forms.TextBox();
        this.ArgumentLabel = new System.Windows.Forms.Label();
        this.FilePathLabel = new System.Windows.Forms.Label();
        this.NameLabel = new System.Windows.Forms.Label();
        this.Description = new System.Windows.Forms.Label();
        this.SettingGroupBox.SuspendLayout();
        this.SuspendLayout();
        // 
        // SettingGroupBox
        // 
        this.SettingGroupBox.Controls.Add(this.FilePathSelectButton);
        this.SettingGroupBox.Controls.Add(this.ArgumentTextBox);
        this.SettingGroupBox.Controls.Add(this.FilePathTextBox);
        this.SettingGroupBox.Controls.Add(this.NameTextBox);
        this.SettingGroupBox.Controls.Add(this.ArgumentLabel);
        this.SettingGroupBox.Controls.Add(this.FilePathLabel);
        this.SettingGroupBox.Controls.Add(this.Description);
        this.SettingGroupBox.Controls.Add(this.NameLabel);
        this.SettingGroupBox.Location = new System.Drawing.Point(3, 3);
        this.SettingGroupBox.Name = "SettingGroupBox";
        this.SettingGroupBox.Size = new System.Drawing.Size(438, 147);
        this.SettingGroupBox.TabIndex = 3;
        this.SettingGroupBox.TabStop = false;
        this.SettingGroupBox.Text = "設定";
        // 
        // FilePathSelectButton
        // 
        this.FilePathSelectButton.Location = new System.Drawing.Point(386, 54);
        this.FilePathSelectButton.Name = "FilePathSelectButton";
        this.FilePathSelectButton.Size = new System.Drawing.Size(46, 23);
        this.FilePathSelectButton.TabIndex = 2;
        this.FilePathSelectButton.Text = "選択";
        this.FilePathSelectButton.UseVisualStyleBackColor = true;
        this.FilePathSelectButton.Click += new System.EventHandler(this.FilePathSelectButton_Click);
        // 
        // ArgumentTextBox
        // 
        this.ArgumentTextBox.Location = new System.Drawing.Point(126, 81);
        this.ArgumentTextBox.Name = "ArgumentTextBox";
        this.ArgumentTextBox.Size = new System.Drawing.Size(254, 19);
        this.ArgumentTextBox.TabIndex = 1;
        // 
        // FilePathTextBox
        // 
        this.FilePathTextBox.Location = new System.Drawing.Point(126, 56);
        this.FilePathTextBox.Name = "FilePathTextBox";
        this.FilePathTextBox.Size = new System.Drawing.Size(254, 19);
        this.FilePathTextBox.TabIndex = 1;
        // 
        // NameTextBox
        // 
        this.NameTextBox.Location = new System.Drawing.Point(126, 31);
        this.NameTextBox.Name = "NameTextBox";
        this.NameTextBox.Size = new System.Drawing.Size(128, 19);
        this.NameTextBox.TabIndex = 1;
        this.NameTextBox.Visible = false;
        // 
        // ArgumentLabel
        // 
        this.ArgumentLabel.AutoSize = true;
        this.ArgumentLabel.Location = new System.Drawing.Point(85, 84);
        this.ArgumentLabel.Name = "ArgumentLabel";
        this.ArgumentLabel.Size = new System.Drawing.Size(35, 12);
        this.ArgumentLabel.TabIndex = 0;
        this.ArgumentLabel.Text = "引数：";
        // 
        // FilePathLabel
        // 
        this.FilePathLabel.AutoSize = true;
        this.FilePathLabel.Location = new System.Drawing.Point(32, 59);
        this.FilePathLabel.Name = "FilePathLabel";
        this.FilePathLabel.Size = new System.Drawing.Size(88, 12);
        this.FilePathLabel.TabIndex = 0;
        this.FilePathLabel.Text = "実行ファイルパス：";
        // 
        // NameLabel
        // 
        this.NameLabel.AutoSize = true;
        this.NameLabel.Location = new System.Drawing.Point(16, 34);
        this.NameLabel.Name = "NameLabel";
        this.NameLabel.Size = new System.Drawing.Size(104, 12);
        this.NameLabel.TabIndex = 0;
        this.NameLabel.Text = "実行ファイル表示名：";
        this.NameLabel.Visible = false;
        // 
        // Description
        // 
        this.Description.AutoSize = true;
        this.Description.ForeColor = System.Drawing.Color.Gray;
        this.Description.Location = new System.Drawing.Point(124, 112);
        this.Description.Name = "Description";
        this.Description.Size = new System.Drawing.Size(261, 12);
        this.Description.TabIndex = 0;
        this.Description.Text = "＜変数＞$(戦機ID), $(横票番号), $(連番), $(入水年月日)";
        // 
        // ExternalToolsSettingsPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.SettingGroupBox);
        this.Name = "ExternalToolsPropertyEditDialog";
        this.SettingGroupBox.ResumeLayout(false);
        this.SettingGroupBox.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion
}
