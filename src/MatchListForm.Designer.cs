using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using System.IO;

public sealed partial class MatchListForm
{
	private System.ComponentModel.IContainer components;

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(MatchListForm));
		this.matchListView = new System.Windows.Forms.ListView();
		this.matchColumnHeader = new System.Windows.Forms.ColumnHeader();
		this.buttonPanel = new System.Windows.Forms.Panel();
		this.exportButton = new System.Windows.Forms.Button();
		this.buttonPanel.SuspendLayout();
		this.SuspendLayout();
		resources.ApplyResources(this.matchListView, "listView1");
		this.matchListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.matchColumnHeader});
		this.matchListView.FullRowSelect = true;
		this.matchListView.GridLines = true;
		this.matchListView.MultiSelect = false;
		this.matchListView.Name = "listView1";
		this.matchListView.UseCompatibleStateImageBehavior = false;
		this.matchListView.View = System.Windows.Forms.View.Details;
		resources.ApplyResources(this.matchColumnHeader, "columnHeader1");
		resources.ApplyResources(this.buttonPanel, "panel2");
		this.buttonPanel.Controls.Add(this.exportButton);
		this.buttonPanel.Name = "panel2";
		resources.ApplyResources(this.exportButton, "button1");
		this.exportButton.Name = "button1";
		this.exportButton.UseVisualStyleBackColor = true;
		this.exportButton.Click += new System.EventHandler(this.ExportButton_Click);
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.matchListView);
		this.Controls.Add(this.buttonPanel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		this.Name = "PersonalDictionaryForm";
		this.buttonPanel.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (this.components != null))
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private System.Windows.Forms.ListView matchListView;
	private System.Windows.Forms.ColumnHeader matchColumnHeader;
	private System.Windows.Forms.Panel buttonPanel;
	private System.Windows.Forms.Button exportButton;

	private void ExportButton_Click(object sender, System.EventArgs e)
	{
		StringBuilder sb = new StringBuilder();
		var lineList = this.matchListView.Items.Cast<ListViewItem>().Select(n => n.Text).ToList();
		lineList.ForEach(
			l =>
			{
				sb.AppendLine(@"#<" + l + @">");
			});
		var tmpPath = Path.GetTempFileName() + ".txt";
		File.WriteAllText(tmpPath, sb.ToString(), Encoding.GetEncoding("sjis"));
		ExternalTools2.ShellExecute(tmpPath, ExternalTools2.ShellWindowStyle.Normal, string.Empty);
	}
}
