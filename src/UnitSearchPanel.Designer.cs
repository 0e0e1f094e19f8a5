using System.Windows.Forms;

partial class UnitSearchPanel
{
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(UnitSearchPanel));
        this.embodimentListView = new System.Windows.Forms.ListView();
        this.paragraphCharacterColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.paragraphNoColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.abstractColumnHeader = new System.Windows.Forms.ColumnHeader();
        this.buttonPanel = new System.Windows.Forms.Panel();
        this.backtButton = new System.Windows.Forms.Button();
        this.nextButton = new System.Windows.Forms.Button();
        this.buttonPanel.SuspendLayout();
        this.SuspendLayout();
        //
        // embodimentListView
        //
        this.embodimentListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.paragraphCharacterColumnHeader,
        this.paragraphNoColumnHeader,
        this.abstractColumnHeader});
        resources.ApplyResources(this.embodimentListView, "embodimentListView");
        this.embodimentListView.FullRowSelect = true;
        this.embodimentListView.GridLines = true;
        this.embodimentListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.embodimentListView.HideSelection = false;
        this.embodimentListView.Name = "embodimentListView";
        this.embodimentListView.UseCompatibleStateImageBehavior = false;
        this.embodimentListView.View = System.Windows.Forms.View.Details;
        this.embodimentListView.SelectedIndexChanged += new System.EventHandler(this.ListViewSelectedIndexChanged);
        //
        // paragraphCharacterColumnHeader
        //
        resources.ApplyResources(this.paragraphCharacterColumnHeader, "paragraphCharacterColumnHeader");
        //
        // paragraphNoColumnHeader
        //
        resources.ApplyResources(this.paragraphNoColumnHeader, "paragraphNoColumnHeader");
        //
        // abstractColumnHeader
        //
        resources.ApplyResources(this.abstractColumnHeader, "abstractColumnHeader");
        //
        // buttonPanel
        //
        this.buttonPanel.Controls.Add(this.backtButton);
        this.buttonPanel.Controls.Add(this.nextButton);
        resources.ApplyResources(this.buttonPanel, "buttonPanel");
        this.buttonPanel.Name = "buttonPanel";
        //
        // backtButton
        //
        resources.ApplyResources(this.backtButton, "backtButton");
        this.backtButton.Name = "backtButton";
        this.backtButton.UseVisualStyleBackColor = true;
        this.backtButton.Click += new System.EventHandler(this.BackButtonClick);
        //
        // nextButton
        //
        resources.ApplyResources(this.nextButton, "nextButton");
        this.nextButton.Name = "nextButton";
        this.nextButton.UseVisualStyleBackColor = true;
        this.nextButton.Click += new System.EventHandler(this.NextButtonClick);
        //
        // UnitSearchPanel
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.embodimentListView);
        this.Controls.Add(this.buttonPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = "ConnectedEmbodimentsForm";
        this.buttonPanel.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    private void NextButtonClick(object sender, System.EventArgs e)
    {
        this.Switch(direction: 1);
    }

    private void BackButtonClick(object sender, System.EventArgs e)
    {
        this.Switch(direction: 2);
    }
}
