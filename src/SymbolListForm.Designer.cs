using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

public sealed partial class SymbolListForm
{
	private Panel labelPanel;
	private Label infoLabel;
	private StatusStrip statusStrip;
	
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolListForm));
		this.labelPanel = new System.Windows.Forms.Panel();
		this.infoLabel = new System.Windows.Forms.Label();
		this.saveButton = new System.Windows.Forms.Button();
		this.statusStrip = new System.Windows.Forms.StatusStrip();
		this.buttonPanel = new System.Windows.Forms.Panel();
		this.readingColumn = new System.Windows.Forms.ColumnHeader();
		this.bracketColumn = new System.Windows.Forms.ColumnHeader();
		this.symbolListView = new SelectableListView();
		this.kanaColumn = new System.Windows.Forms.ColumnHeader();
		this.labelPanel.SuspendLayout();
		this.buttonPanel.SuspendLayout();
		this.SuspendLayout();
		this.labelPanel.Controls.Add(this.infoLabel);
		resources.ApplyResources(this.labelPanel, "panel1");
		this.labelPanel.Name = "panel1";
		resources.ApplyResources(this.infoLabel, "label1");
		this.infoLabel.ForeColor = System.Drawing.SystemColors.ControlText;
		this.infoLabel.Name = "label1";
		resources.ApplyResources(this.saveButton, "button");
		this.saveButton.Name = "button";
		this.saveButton.UseVisualStyleBackColor = true;
		this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
		this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
		resources.ApplyResources(this.statusStrip, "hStatusStrip");
		this.statusStrip.Name = "hStatusStrip";
		this.buttonPanel.Controls.Add(this.saveButton);
		resources.ApplyResources(this.buttonPanel, "panel2");
		this.buttonPanel.Name = "panel2";
		resources.ApplyResources(this.readingColumn, "columnHeader1");
		resources.ApplyResources(this.bracketColumn, "columnHeader2");
		this.symbolListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.readingColumn,
        this.bracketColumn,
        this.kanaColumn});
		this.symbolListView.MakeupListViewItem((ListViewItem.ListViewSubItem)null);
		this.symbolListView.MakeupListViewItem((ListViewItem)null);
		resources.ApplyResources(this.symbolListView, "listView1");
		this.symbolListView.FullRowSelect = true;
		this.symbolListView.GridLines = true;
		this.symbolListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.symbolListView.HideSelection = false;
		this.symbolListView.MultiSelect = false;
		this.symbolListView.Name = "listView1";
		this.symbolListView.UseCompatibleStateImageBehavior = false;
		this.symbolListView.View = System.Windows.Forms.View.Details;
		this.symbolListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SymbolListView_MouseDoubleClick);
		resources.ApplyResources(this.kanaColumn, "columnHeader3");
		resources.ApplyResources(this, "$this");
		this.Controls.Add(this.symbolListView);
		this.Controls.Add(this.labelPanel);
		this.Controls.Add(this.buttonPanel);
		this.Controls.Add(this.statusStrip);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		this.Name = "UserDictionaryViewer";
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
		this.labelPanel.ResumeLayout(false);
		this.labelPanel.PerformLayout();
		this.buttonPanel.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	private Panel buttonPanel;
	private ColumnHeader readingColumn;
	private ColumnHeader bracketColumn;
	private SelectableListView symbolListView;
	private ColumnHeader kanaColumn;
	private Button saveButton;
}
