partial class SupportCheckPanel
{
    /// <summary> 
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージド リソースを破棄する場合は true、破棄しない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region コンポーネント デザイナーで生成されたコード

    /// <summary> 
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportCheckPanel));
        this.lvResult = new System.Windows.Forms.ListView();
        this.chResult = new System.Windows.Forms.ColumnHeader();
        this.chClaims = new System.Windows.Forms.ColumnHeader();
        this.chMean = new System.Windows.Forms.ColumnHeader();
        this.chEmbodiments = new System.Windows.Forms.ColumnHeader();
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.lblLeftItem = new System.Windows.Forms.ToolStripLabel();
        this.toolStrip1.SuspendLayout();
        this.SuspendLayout();
        // 
        // lvResult
        // 
        resources.ApplyResources(this.lvResult, "lvResult");
        this.lvResult.AllowColumnReorder = true;
        this.lvResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.chResult,
        this.chClaims,
        this.chMean,
        this.chEmbodiments});
        this.lvResult.FullRowSelect = true;
        this.lvResult.GridLines = true;
        this.lvResult.HideSelection = false;
        this.lvResult.MultiSelect = false;
        this.lvResult.Name = "lvResult";
        this.lvResult.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.lvResult.UseCompatibleStateImageBehavior = false;
        this.lvResult.View = System.Windows.Forms.View.Details;
        this.lvResult.SelectedIndexChanged += new System.EventHandler(this.lvResult_SelectedIndexChanged);
        // 
        // chResult
        // 
        resources.ApplyResources(this.chResult, "chResult");
        // 
        // chClaims
        // 
        resources.ApplyResources(this.chClaims, "chClaims");
        // 
        // chMean
        // 
        resources.ApplyResources(this.chMean, "chMean");
        // 
        // chEmbodiments
        // 
        resources.ApplyResources(this.chEmbodiments, "chEmbodiments");
        // 
        // toolStrip1
        // 
        resources.ApplyResources(this.toolStrip1, "toolStrip1");
        this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.lblLeftItem});
        this.toolStrip1.Name = "toolStrip1";
        // 
        // lblLeftItem
        // 
        resources.ApplyResources(this.lblLeftItem, "lblLeftItem");
        this.lblLeftItem.Name = "lblLeftItem";
        // 
        // SupportCheckPanel
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.lvResult);
        this.Controls.Add(this.toolStrip1);
        this.Name = "SupportCheckPanel";
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ListView lvResult;
    private System.Windows.Forms.ColumnHeader chResult;
    private System.Windows.Forms.ColumnHeader chClaims;
    private System.Windows.Forms.ColumnHeader chMean;
    private System.Windows.Forms.ColumnHeader chEmbodiments;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripLabel lblLeftItem;
}
