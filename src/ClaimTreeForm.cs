/*
 * Builds a tree of claim numbers from every claim's dependency chains and shows it in a TreeView
 * whose contents can be copied as an image or as text. When the description is English it reads
 * the foreign-language claim collection, otherwise the Japanese claim structure. ExecuteWork
 * merges each chain into a ClaimTreeNode rooted at a node numbered 0, letting chains with the same
 * leading numbers share a branch, and hands the root back through e.Result. ApplyResults mirrors
 * the root's children into TreeView nodes and enables both copy buttons, which then read only from
 * the TreeView.
 */
using EVNELOR.Data.Claims;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using EVNELOR.Data;

/// <summary>
/// 請求項ツリー表示フォーム
/// </summary>
public sealed class ClaimTreeForm : BackgroundFormBase
{
    private Panel panelButtons;
    private Button buttonCopyImage;
    private Button buttonCopyText;
    /// <summary>
    /// Holds one top-level node per distinct first claim number; deeper levels follow the chains
    /// merged in addClaims.
    /// </summary>
    private TreeView TargetClaimNodes;

    public ClaimTreeForm( AppContext context )
        : base( context )
    {
        InitializeComponent();
    }

    #region フォームを開いたときの処理
    public override string Title
    {
        get
        {
            return AppStrings.aso;
        }
    }

    /// <summary>
    /// 和訳、外国語の請求項情報がない時は表示しない
    /// </summary>
    protected override bool CanPluginButtonsEnabled()
    {
        var cd = SharedState.mainWindow.GetDescription();
        // The same language test as ExecuteWork picks the collection checked here, so the buttons
        // are enabled only when the collection the tree will read has usable chains.
        if( cd.IsEnglish )
        {
            // 外国語ファイルの場合
            if( !( cd.DescriptionEn.ContainsClaims &&
                    cd.DescriptionEn.ClaimCollection.All( claimitem => claimitem.ClaimSequences?.ToListOfQueue().Count > 0 ) ) )
            {
                return false;
            }
        }
        else
        {
            // With the null-conditional, a claim whose ClaimSequences is null gives null, and null
            // > 0 is false, so such a claim disables the buttons just like one yielding zero
            // queues.
            if( !( cd.ContainsClaims && cd.ClaimStruct.Claims.All( claimitem => claimitem.ClaimSequences?.ToListOfQueue().Count > 0 ) ) )
            {
                return false;
            }
        }
        return true;
    }

    protected override void ExecuteWork( object sender, DoWorkEventArgs e )
    {
        // 準備
        var item = new ClaimTreeNode( 0, null );

        // 取得
        if( !SharedState.mainWindow.GetDescription().IsEnglish )
        {

            // Each queue of ClaimSequences becomes its own path under the root. For example
            // [1,2,3] gives 1→2→3.
            SharedState.mainWindow.GetDescription().ClaimStruct.Claims.ToList().ForEach(
                claimitem => addClaims( item, claimitem.ClaimSequences.ToListOfQueue() ) );
        }
        else
        {
            SharedState.mainWindow.GetDescription().DescriptionEn.ClaimCollection.ToList().ForEach(
                claimitem => addClaims( item, claimitem.ClaimSequences.ToListOfQueue() ) );
        }

        // The 0-numbered root is never displayed; only its children become TreeView nodes.
        e.Result = item;
    }

    protected override void ApplyResults( object sender, RunWorkerCompletedEventArgs e )
    {
        var claimTree = e.Result as ClaimTreeNode;

        TargetClaimNodes.BeginUpdate();
        claimTree.Children.ForEach( Node_AddChild );
        TargetClaimNodes.ExpandAll();
        // Nodes[0] requires at least one top-level node, that is, at least one non-empty chain.
        TargetClaimNodes.Nodes[ 0 ].EnsureVisible();
        TargetClaimNodes.EndUpdate();
        
        // ボタンの制御
        buttonCopyImage.Enabled = buttonCopyText.Enabled = true;
    }

    /// <summary>
    /// node項目追加
    /// </summary>
    /// <param name="claim"></param>
    private void addNode( ClaimTreeNode claim )
    {
        var node = TargetClaimNodes.Nodes.Add( claim.ClaimNumber.ToString() );

        claim.Children.ForEach( childNode => addChildNode( node, childNode ) );
    }

    /// <summary>
    /// 子要素追加していく
    /// </summary>
    /// <param name="parentNode">追加先ノード</param>
    /// <param name="node"></param>
    private void addChildNode( TreeNode parentNode, ClaimTreeNode node )
    {
        var treeNode = parentNode.Nodes.Add( node.ClaimNumber.ToString() );
        node.Children.ForEach( childNode => addChildNode( treeNode, childNode ) );
    }

    protected override void ClearItems()
    {
        TargetClaimNodes.Nodes.Clear();
    }
    #endregion

    #region 画面構成

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager( typeof( ClaimTreeForm ) );
        this.TargetClaimNodes = new TreeView();
        this.panelButtons = new Panel();
        this.buttonCopyText = new Button();
        this.buttonCopyImage = new Button();
        this.panelButtons.SuspendLayout();
        this.SuspendLayout();
        // 
        // TargetClaimNodes
        // 
        resources.ApplyResources( this.TargetClaimNodes, "TargetClaimNodes" );
        this.TargetClaimNodes.FullRowSelect = true;
        this.TargetClaimNodes.Name = "TargetClaimNodes";
        // 
        // panelButtons
        // 
        this.panelButtons.Controls.Add( this.buttonCopyText );
        this.panelButtons.Controls.Add( this.buttonCopyImage );
        resources.ApplyResources( this.panelButtons, "panelButtons" );
        this.panelButtons.Name = "panelButtons";
        // 
        // buttonCopyText
        // 
        resources.ApplyResources( this.buttonCopyText, "buttonCopyText" );
        this.buttonCopyText.Name = "buttonCopyText";
        this.buttonCopyText.UseVisualStyleBackColor = true;
        this.buttonCopyText.Click += new EventHandler( this.TargetClaimNodes_CaptureText );
        // 
        // buttonCopyImage
        // 
        resources.ApplyResources( this.buttonCopyImage, "buttonCopyImage" );
        this.buttonCopyImage.Name = "buttonCopyImage";
        this.buttonCopyImage.UseVisualStyleBackColor = true;
        this.buttonCopyImage.Click += new EventHandler( this.TargetClaimNodes_CaptureTree );
        // 
        // ClaimTreeForm
        // 
        resources.ApplyResources( this, "$this" );
        this.Controls.Add( this.TargetClaimNodes );
        this.Controls.Add( this.panelButtons );
        this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
        this.Name = "ClaimTreeForm";
        this.panelButtons.ResumeLayout( false );
        this.ResumeLayout( false );
    }

    #endregion

    #region マウスがコンテキストクリックされたらコピー機能
    /// <summary>
    /// 全展開したつきに、ツリー部分Image化して、クリップボードに保全して、保存を示す
    /// </summary>
    private void TargetClaimNodes_CaptureTree( object sender, EventArgs e )
    {
        // Expanding first makes collapsed branches part of what gets drawn.
        this.TargetClaimNodes.ExpandAll();
        this.TargetClaimNodes.Nodes[ 0 ].EnsureVisible();

        // 表示部分全体のイメージを取得
        var rect = this.TargetClaimNodes.DisplayRectangle;
        var bmp = new Bitmap( rect.Width, rect.Height );

        this.TargetClaimNodes.DrawToBitmap( bmp, rect );

        Clipboard.SetImage( bmp );

        MessageBox.Show( this, "ツリーの画像をクリップボードにコピーしました。" + System.Environment.NewLine + "貼り付けてご利用ください。" );
    }

    private void TargetClaimNodes_CaptureText( object sender, EventArgs e )
    {
        var claimTextList = string.Empty;

        int countNodes = this.TargetClaimNodes.Nodes.Count;
        for( int i = 0; i < countNodes; i++ )
        {
            var node = this.TargetClaimNodes.Nodes[ i ];
            // Every top-level branch appends to the same string through ref, so the copied text
            // lists branches in TreeView order.
            TreeNodeExtensions.AppendTreeText( node, string.Empty, true, ref claimTextList );
        }

        // クリップボードに保全
        Clipboard.SetText( claimTextList );
    }

    /// <summary>
    /// Adapts addNode to the single-argument callback that Children.ForEach in ApplyResults takes.
    /// </summary>
    private void Node_AddChild( ClaimTreeNode claim )
    {
        this.addNode( claim );
    }

    #endregion

    #region 請求項 Node 追加用
    private void addClaims( ClaimTreeNode addNode, List<Queue<int>> claimsList )
    {
        claimsList.ForEach( queue => this.addClaims( addNode, queue ) );
    }

    /// <summary>
    /// 親要素を再帰で上まで取ってくる
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    private ClaimTreeNode getParent( ClaimTreeNode node )
    {
        // rootはここまで
        if( node.Parent == null )
        {
            // Only the root has a null Parent, so from any node this returns the 0-numbered root;
            // for 3 under 1→2 it climbs to 2, then 1, then the root.
            return node;
        }

        // もう一個上に掘る
        return getParent( node.Parent );
    }

    /// <summary>
    /// Follows the children that already hold the chain's first numbers and makes new nodes only
    /// for the rest. [1,2] then [1,3] share one 1 branch. Dequeue consumes the queue passed in.
    /// </summary>
    private void addClaims( ClaimTreeNode rootNode, Queue<int> q )
    {
        // Trace: with 1→2→3 already present, chain [1,2,4] leaves choiceChildClaims holding [4]
        // with node 2, and the loop hangs 4 under 2.
        var node = this.choiceChildClaims( rootNode, q );
        while( q.Count != 0 )
        {
            // The value AddChild returns becomes the parent for the next number, which is how a
            // chain nests instead of fanning out.
            node = node.AddChild( new ClaimTreeNode( q.Dequeue(), node ) );
        }
    }

    private ClaimTreeNode choiceChildClaims( ClaimTreeNode rootNode, Queue<int> q )
    {
        // An empty queue, or one fully consumed by matches, stops the descent, so a chain that is
        // already present adds no nodes.
        if( q.Count == 0 )
        {
            return rootNode;
        }

        // Peek leaves the number in the queue; it is removed only on a match, so an unmatched
        // number is still there for addClaims to create.
        var searchClaimNum = q.Peek();
        foreach( var claimNode in rootNode.Children )
        {
            // もし、該当請求項番号が合致してたら
            if( claimNode.ClaimNumber == searchClaimNum )
            {
                // searchClaimNum 消してから
                q.Dequeue();

                return this.choiceChildClaims( claimNode, q );
            }
        }

        return rootNode;
    }
    #endregion
}
