using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

partial class GeneralOptionsPage
{
  private IContainer components;
  private GroupBox audtSetGBox;
  private NumericUpDown attCountNum;
  private Label attCountLbl;
  private Label attCountDescLbl;
  private ComboBox langCBox;
  private Label guiSetLbl;
  private Label langDescLbl;
  private GroupBox guiSetGBox;
  private GroupBox fontSetGBox;
  private GroupBox advGBox;
  
  private CheckBox autoDeactiveChk;

  private TextBox fontListTxt;
  private TextBox fontAzukiTxt;
  private Button fontListBtn;
  private Button fontAzukiBtn;
  private Label micInfoLbl;
  private Label windowInfoLbl;
  private Label fontAzukiInfoLbl;

  private GroupBox ipcVerGBox;

  /// <summary>
  /// Both radio buttons sit in ipcVerGBox, so checking one clears the other.
  /// </summary>
  private RadioButton ipcVerV2RBtn;
  private RadioButton ipcVerV1RBtn;

  /// <summary>
  /// Releases the components held by this page.
  /// </summary>
  /// <param name="disposing">true to release managed resources as well.</param>
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region Windows Form Designer generated code

  /// <summary>
  /// Positions, sizes, texts and the number box's range come from the culture's resources through
  /// ApplyResources.
  /// </summary>
  private void InitializeComponent()
  {
    ComponentResourceManager resources = new ComponentResourceManager(typeof(GeneralOptionsPage));
    this.audtSetGBox = new GroupBox();
    this.attCountNum = new NumericUpDown();
    this.attCountLbl = new Label();
    this.attCountDescLbl = new Label();
    this.langDescLbl = new Label();
    this.langCBox = new ComboBox();
    this.guiSetLbl = new Label();
    this.guiSetGBox = new GroupBox();
    this.fontSetGBox = new GroupBox();
    this.fontListTxt = new TextBox();
    this.fontAzukiTxt = new TextBox();
    this.fontListBtn = new Button();
    this.fontAzukiBtn = new Button();
    this.micInfoLbl = new Label();
    this.fontAzukiInfoLbl = new Label();
    this.windowInfoLbl = new Label();
    this.advGBox = new GroupBox();
    this.autoDeactiveChk = new CheckBox();
    this.ipcVerGBox = new GroupBox();
    this.ipcVerV2RBtn = new RadioButton();
    this.ipcVerV1RBtn = new RadioButton();
    this.audtSetGBox.SuspendLayout();
    ((ISupportInitialize)(this.attCountNum)).BeginInit();
    this.guiSetGBox.SuspendLayout();
    this.fontSetGBox.SuspendLayout();
    this.advGBox.SuspendLayout();
    this.ipcVerGBox.SuspendLayout();
    this.SuspendLayout();
    // 
    // audtSetGBox
    // 
    this.audtSetGBox.Controls.Add(this.attCountNum);
    this.audtSetGBox.Controls.Add(this.attCountLbl);
    this.audtSetGBox.Controls.Add(this.attCountDescLbl);
    resources.ApplyResources(this.audtSetGBox, "audtSetGBox");
    this.audtSetGBox.Name = "audtSetGBox";
    this.audtSetGBox.TabStop = false;
    // 
    // attCountNum
    // 
    resources.ApplyResources(this.attCountNum, "attCountNum");
    this.attCountNum.Name = "attCountNum";
    this.attCountNum.Value = new decimal(new int[] { 14, 0, 0, 0 });
    // 
    // attCountLbl
    // 
    resources.ApplyResources(this.attCountLbl, "attCountLbl");
    this.attCountLbl.Name = "attCountLbl";
    // 
    // attCountDescLbl
    // 
    resources.ApplyResources(this.attCountDescLbl, "attCountDescLbl");
    this.attCountDescLbl.Name = "attCountDescLbl";
    // 
    // langDescLbl
    // 
    resources.ApplyResources(this.langDescLbl, "langDescLbl");
    this.langDescLbl.ForeColor = Color.Gray;
    this.langDescLbl.Name = "langDescLbl";
    // 
    // langCBox
    // 
    this.langCBox.FormattingEnabled = true;
    resources.ApplyResources(this.langCBox, "langCBox");
    this.langCBox.Name = "langCBox";
    // 
    // guiSetLbl
    // 
    resources.ApplyResources(this.guiSetLbl, "guiSetLbl");
    this.guiSetLbl.Name = "guiSetLbl";
    // 
    // guiSetGBox
    // 
    this.guiSetGBox.Controls.Add(this.fontSetGBox);
    this.guiSetGBox.Controls.Add(this.langDescLbl);
    this.guiSetGBox.Controls.Add(this.guiSetLbl);
    this.guiSetGBox.Controls.Add(this.langCBox);
    resources.ApplyResources(this.guiSetGBox, "guiSetGBox");
    this.guiSetGBox.Name = "guiSetGBox";
    this.guiSetGBox.TabStop = false;
    // 
    // fontSetGBox
    // 
    this.fontSetGBox.Controls.Add(this.fontListTxt);
    this.fontSetGBox.Controls.Add(this.fontAzukiTxt);
    this.fontSetGBox.Controls.Add(this.fontListBtn);
    this.fontSetGBox.Controls.Add(this.fontAzukiBtn);
    this.fontSetGBox.Controls.Add(this.micInfoLbl);
    this.fontSetGBox.Controls.Add(this.fontAzukiInfoLbl);
    this.fontSetGBox.Controls.Add(this.windowInfoLbl);
    resources.ApplyResources(this.fontSetGBox, "fontSetGBox");
    this.fontSetGBox.Name = "fontSetGBox";
    this.fontSetGBox.TabStop = false;
    // 
    // fontListTxt
    // 
    this.fontListTxt.BorderStyle = BorderStyle.None;
    resources.ApplyResources(this.fontListTxt, "fontListTxt");
    this.fontListTxt.Name = "fontListTxt";
    this.fontListTxt.ReadOnly = true;
    // 
    // fontAzukiTxt
    // 
    this.fontAzukiTxt.BorderStyle = BorderStyle.None;
    resources.ApplyResources(this.fontAzukiTxt, "fontAzukiTxt");
    this.fontAzukiTxt.Name = "fontAzukiTxt";
    this.fontAzukiTxt.ReadOnly = true;
    // 
    // fontListBtn
    // 
    resources.ApplyResources(this.fontListBtn, "fontListBtn");
    this.fontListBtn.Name = "fontListBtn";
    this.fontListBtn.UseVisualStyleBackColor = true;
    this.fontListBtn.Click += new EventHandler(this.fontListBtn_Click);
    // 
    // fontAzukiBtn
    // 
    resources.ApplyResources(this.fontAzukiBtn, "fontAzukiBtn");
    this.fontAzukiBtn.Name = "fontAzukiBtn";
    this.fontAzukiBtn.UseVisualStyleBackColor = true;
    this.fontAzukiBtn.Click += new EventHandler(this.fontAzukiBtn_Click);
    // 
    // micInfoLbl
    // 
    resources.ApplyResources(this.micInfoLbl, "micInfoLbl");
    this.micInfoLbl.Name = "micInfoLbl";
    // 
    // fontAzukiInfoLbl
    // 
    resources.ApplyResources(this.fontAzukiInfoLbl, "fontAzukiInfoLbl");
    this.fontAzukiInfoLbl.Name = "fontAzukiInfoLbl";
    // 
    // windowInfoLbl
    // 
    resources.ApplyResources(this.windowInfoLbl, "windowInfoLbl");
    this.windowInfoLbl.Name = "windowInfoLbl";
    // 
    // advGBox
    // 
    this.advGBox.Controls.Add(this.autoDeactiveChk);
    resources.ApplyResources(this.advGBox, "advGBox");
    this.advGBox.Name = "advGBox";
    this.advGBox.TabStop = false;
    // 
    // autoDeactiveChk
    // 
    resources.ApplyResources(this.autoDeactiveChk, "autoDeactiveChk");
    this.autoDeactiveChk.Name = "autoDeactiveChk";
    this.autoDeactiveChk.UseVisualStyleBackColor = true;
    // 
    // ipcVerGBox
    // 
    this.ipcVerGBox.Controls.Add(this.ipcVerV2RBtn);
    this.ipcVerGBox.Controls.Add(this.ipcVerV1RBtn);
    resources.ApplyResources(this.ipcVerGBox, "ipcVerGBox");
    this.ipcVerGBox.Name = "ipcVerGBox";
    this.ipcVerGBox.TabStop = false;
    // 
    // ipcVerV2RBtn
    // 
    resources.ApplyResources(this.ipcVerV2RBtn, "ipcVerV2RBtn");
    this.ipcVerV2RBtn.Name = "ipcVerV2RBtn";
    this.ipcVerV2RBtn.TabStop = true;
    this.ipcVerV2RBtn.UseVisualStyleBackColor = true;
    // 
    // ipcVerV1RBtn
    // 
    resources.ApplyResources(this.ipcVerV1RBtn, "ipcVerV1RBtn");
    this.ipcVerV1RBtn.Name = "ipcVerV1RBtn";
    this.ipcVerV1RBtn.TabStop = true;
    this.ipcVerV1RBtn.UseVisualStyleBackColor = true;
    // 
    // GeneralOptionsPage
    // 
    resources.ApplyResources(this, "$this");
    this.AutoScaleMode = AutoScaleMode.Font;
    this.Controls.Add(this.ipcVerGBox);
    this.Controls.Add(this.advGBox);
    this.Controls.Add(this.guiSetGBox);
    this.Controls.Add(this.audtSetGBox);
    this.Name = "GeneralOptionsPage";
    this.audtSetGBox.ResumeLayout(false);
    this.audtSetGBox.PerformLayout();
    ((ISupportInitialize)(this.attCountNum)).EndInit();
    this.guiSetGBox.ResumeLayout(false);
    this.guiSetGBox.PerformLayout();
    this.fontSetGBox.ResumeLayout(false);
    this.fontSetGBox.PerformLayout();
    this.advGBox.ResumeLayout(false);
    this.advGBox.PerformLayout();
    this.ipcVerGBox.ResumeLayout(false);
    this.ipcVerGBox.PerformLayout();
    this.ResumeLayout(false);
  }

  #endregion
}
