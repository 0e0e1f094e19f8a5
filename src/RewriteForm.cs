/*
 * Shows the shared symbol results as rows and turns them into one chained rewrite. The base class
 * calls ExecuteWork on a background worker to build the rows from SymbolList.SNList, sorted by
 * Count ascending. It then calls ApplyResults on completion and ClearItems to empty the list.
 * Clicking Apply checks the license flag and that each row has first-column text. It then builds a
 * rewrite entry for each row, runs them together, shows the report and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using static EVNELOR.Command.RewriteSingleton;
using EVNELOR.Command;

public sealed class RewriteForm : BackgroundFormBase
{
	private System.Windows.Forms.Panel Panel_Bar;
	private System.Windows.Forms.StatusStrip StatusStrip1;
	private System.Windows.Forms.Button Button_Apply;
	private System.Windows.Forms.Panel Panel_BottomBar;
	private System.Windows.Forms.ColumnHeader ColumnHeader1;
	private System.Windows.Forms.ColumnHeader ColumnHeader2;
	/// <summary>
	/// Holds three columns per row: SubItems[0] is a suffix appended to both strings, SubItems[1]
	/// is the text to find and SubItems[2] is its replacement.
	/// </summary>
	private SelectableListView Letf_ListView;
	private System.Windows.Forms.ColumnHeader ColumnHeader3;
	private System.Windows.Forms.Label label1;
	/// <summary>
	/// label1 only exists after InitializeComponent, so its colour must be set afterwards.
	/// </summary>
	public RewriteForm( AppContext mainForm ) : base( mainForm )
	{
		this.InitializeComponent();
		this.label1.BackColor = HighlightColors.WarningColor();
	}
	public override string Title => ChsMF_OneClickRewriteForm_Caption;
	protected override bool CanPluginButtonsEnabled()
	{
		// Only Japanese documents are supported. A missing description counts as
		// unsupported.
		if( SharedState.mainWindow.GetDescription() == null )
			return false;
		switch( SharedState.mainWindow.GetDescription().Language )
		{
			case EVNELOR.Data.Descriptions.Language.Japanease:
				return true;
			case EVNELOR.Data.Descriptions.Language.English:
			default:
				return false;
		}
	}
	protected override void ExecuteWork( object sender, DoWorkEventArgs e )
	{
		// Runs on the background worker and only builds items. ApplyResults adds them to the
		// control.
		var str_List = new List<ListViewItem>( from symbolName in SharedState.results.SymbolList.SNList orderby symbolName.Count ascending select symbolName.WriteToListViewItem );
		e.Result = str_List;
	}
	protected override void ApplyResults( object sender, RunWorkerCompletedEventArgs e )
	{
		// This cast relies on ExecuteWork having stored a List<ListViewItem> in e.Result.
		var str_List = (List<ListViewItem>)e.Result;
		this.Letf_ListView.Items.AddRange( str_List.ToArray() );

		// Runs after the items are added, so each column is sized to fit its header.
		this.Letf_ListView.AutoResizeColumns( ColumnHeaderAutoResizeStyle.HeaderSize );
	}
	protected override void ClearItems()
	{
		this.Letf_ListView.Items.Clear();
	}

	#region Designer
	private void InitializeComponent()
	{
		var resources = new System.ComponentModel.ComponentResourceManager( typeof( RewriteForm ) );
		Panel_BottomBar = new System.Windows.Forms.Panel();
		label1 = new System.Windows.Forms.Label();
		Button_Apply = new System.Windows.Forms.Button();
		StatusStrip1 = new System.Windows.Forms.StatusStrip();
		Panel_Bar = new System.Windows.Forms.Panel();
		ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
		ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
		Letf_ListView = new SelectableListView();
		ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
		this.Panel_BottomBar.SuspendLayout();
		this.Panel_Bar.SuspendLayout();
		this.SuspendLayout();
		// 
		//Panel_BottomBar
		// 
		this.Panel_BottomBar.Controls.Add( this.label1 );
		resources.ApplyResources( this.Panel_BottomBar, "Panel_BottomBar" );
		this.Panel_BottomBar.Name = "Panel_BottomBar";
		// 
		//label1
		// 
		resources.ApplyResources( this.label1, "label1" );
		this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
		this.label1.Name = "label1";
		// 
		//Button_Apply
		// 
		resources.ApplyResources( this.Button_Apply, "Button_Apply" );
		this.Button_Apply.Name = "Button_Apply";
		this.Button_Apply.UseVisualStyleBackColor = true;
		this.Button_Apply.Click += new System.EventHandler( this.Button_Apply_Click );
		// 
		//StatusStrip1
		// 
		this.StatusStrip1.ImageScalingSize = new System.Drawing.Size( 20, 20 );
		resources.ApplyResources( this.StatusStrip1, "StatusStrip1" );
		this.StatusStrip1.Name = "StatusStrip1";
		// 
		//Panel_Bar
		// 
		this.Panel_Bar.Controls.Add( this.Button_Apply );
		resources.ApplyResources( this.Panel_Bar, "Panel_Bar" );
		this.Panel_Bar.Name = "Panel_Bar";
		// 
		//ColumnHeader1
		// 
		resources.ApplyResources( this.ColumnHeader1, "ColumnHeader1" );
		// 
		//ColumnHeader2
		// 
		resources.ApplyResources( this.ColumnHeader2, "ColumnHeader2" );
		// 
		//Letf_ListView
		// 
		this.Letf_ListView.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
        this.ColumnHeader1,
        this.ColumnHeader2,
        this.ColumnHeader3} );
		this.Letf_ListView.MakeupListViewItem( (System.Windows.Forms.ListViewItem.ListViewSubItem)null );
		this.Letf_ListView.MakeupListViewItem( (System.Windows.Forms.ListViewItem)null );
		resources.ApplyResources( this.Letf_ListView, "Letf_ListView" );
		this.Letf_ListView.FullRowSelect = true;
		this.Letf_ListView.GridLines = true;
		this.Letf_ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.Letf_ListView.HideSelection = false;
		this.Letf_ListView.MultiSelect = false;
		this.Letf_ListView.Name = "Letf_ListView";
		this.Letf_ListView.UseCompatibleStateImageBehavior = false;
		this.Letf_ListView.View = System.Windows.Forms.View.Details;
		this.Letf_ListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.ReplaceListView_MouseDoubleClick );
		// 
		//ColumnHeader3
		// 
		resources.ApplyResources( this.ColumnHeader3, "ColumnHeader3" );
		//
		//OneClickRewrite
		// 
		resources.ApplyResources( this, "$this" );
		this.Controls.Add( this.Letf_ListView );
		this.Controls.Add( this.Panel_BottomBar );
		this.Controls.Add( this.Panel_Bar );
		this.Controls.Add( this.StatusStrip1 );
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		this.Name = "OneClickRewrite";
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
		this.Panel_BottomBar.ResumeLayout( false );
		this.Panel_BottomBar.PerformLayout();
		this.Panel_Bar.ResumeLayout( false );
		this.ResumeLayout( false );
		this.PerformLayout();

	}
	#endregion Designer
	#region Form Events
	private void Button_Apply_Click( object sender, EventArgs e )
	{
		// When the flag is off, the warning is shown and nothing in the list is checked or
		// changed.
		if( !SharedState.Config.LicenseConfig.RewriteEnabled )
		{
			MessageBox.Show( ChsMF_OneClickRewriteForm_CantUse,
				string.Empty,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning );
			return;
		}

		// Every row needs first-column text, because it is part of both the from and the to
		// strings.
		if( this.Letf_ListView.Items.Cast<ListViewItem>().Select( listItem => listItem.SubItems[0].Text ).Any( string.IsNullOrEmpty ) )
		{
			MessageBox.Show( ChsMF_OneClickRewriteForm_Warning + Environment.NewLine +
												ChsMF_OneClickRewriteForm_Warning_Resolve,
				string.Empty,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning );
			return;
		}

		var rewriteList = this.CreateRewriteList();

		// Undoes the bottom-up build, so the chain runs from the top row down.
		rewriteList.Reverse();
		var rewrite = new RewriteService();
		rewrite.ChainRewrite( rewriteList, false );
		rewrite.ShowReport();

		// The form closes only after a rewrite has run. Any early return above leaves it open for
		// the user to edit rows.
		this.Close();
	}
	private List<RewriteService.RewriteEntry> CreateRewriteList()
	{
		var Letf_ListView_Count = this.Letf_ListView.Items.Count;

		var rwList = new List<RewriteService.RewriteEntry>();
		// Rows are walked from last to first, and the caller reverses the result. Entries
		// therefore end up in top-to-bottom list order.
		for( var index = Letf_ListView_Count - 1; index > -1; index-- )
		{
			var listItem = this.Letf_ListView.Items[index];
			var setAString = listItem.SubItems[0].Text.Trim();

			var setBString = listItem.SubItems[1].Text.Trim();
			var setCString = listItem.SubItems[2].Text.Trim();
			// Rows with an empty third column are left out of the rewrite.
			if( string.IsNullOrEmpty( setCString ) )
				continue;
			var otr = new RewriteService.RewriteEntry();
			// The second and third columns each get the first column appended. For example, "gear"
			// plus "12" becomes "cog" plus "12".
			otr.SetFrom( setBString + setAString );
			// The label takes the row's position in the list, not its position among kept rows.
			// For example, if row 1 is skipped, the kept rows 0 and 2 are labelled 0 and 2.
			otr.SetLabel( string.Format( LocalizedText.GetString( $"{this.Name}_otr_Key_L" ), index ) );
			otr.SetTo( setCString + setAString );

			rwList.Add( otr );
		}
		return rwList;
	}
	private void ReplaceListView_MouseDoubleClick( object sender, MouseEventArgs e )
	{
		// Any index other than 2 returns without touching the clipboard.
		if( Letf_ListView.GetIndex() != 2 )
			return;
		Letf_ListView.ListViewItemTextToClipboard();
	}
	#endregion Form Events
} //end of sealed class RewriteForm
