partial class MemoSettingsForm
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TextBox txtMemoPath;
    private System.Windows.Forms.Button btnOpen;
    private System.Windows.Forms.Button btnOpenFileDialog;
    private System.Windows.Forms.Label lblPath;

    public MemoSettingsForm ()
    {
        InitializeComponent();
    }

    protected override void Dispose (bool disposing)
    {
        if ( disposing && components != null ) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent ()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(MemoSettingsForm));
        this.txtMemoPath = new System.Windows.Forms.TextBox();
        this.btnOpen = new System.Windows.Forms.Button();
        this.btnOpenFileDialog = new System.Windows.Forms.Button();
        this.lblPath = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // txtMemoPath
        resources.ApplyResources(this.txtMemoPath, "txtMemoPath");
        this.txtMemoPath.Name = "txtMemoPath";
        // btnOpen
        resources.ApplyResources(this.btnOpen, "btnOpen");
        this.btnOpen.Name = "btnOpen";
        this.btnOpen.UseVisualStyleBackColor = true;
        this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
        // btnOpenFileDialog
        resources.ApplyResources(this.btnOpenFileDialog, "btnOpenFileDialog");
        this.btnOpenFileDialog.Name = "btnOpenFileDialog";
        this.btnOpenFileDialog.UseVisualStyleBackColor = true;
        this.btnOpenFileDialog.Click += new System.EventHandler(this.btnOpenFileDialog_Click);
        // lblPath
        resources.ApplyResources(this.lblPath, "lblPath");
        this.lblPath.Name = "lblPath";
        // MemoForm
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.txtMemoPath);
        this.Controls.Add(this.btnOpen);
        this.Controls.Add(this.btnOpenFileDialog);
        this.Controls.Add(this.lblPath);
        this.Name = "MemoForm";
        this.Load += new System.EventHandler(this.MemoForm_Load);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
