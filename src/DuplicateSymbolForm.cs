/*
 * Lists the symbols found in the Japanese description's explanation text, gives each a duplicate
 * state, and lets the user inspect one in the main window's description box or open a rewrite
 * entry from the context menu. ExecuteWork builds the SymbolNameList with PickupSymbolsInExplain
 * from OnlyExplainSymbols and the current symbol list, passes each symbol to the cached
 * MarkDuplicateInExplain delegate, and returns the list through e.Result. ApplyResults turns each
 * symbol into a colored ListView row, and the selection and menu handlers read the symbol and name
 * back from that row by sub-item position.
 */
using EVNELOR;
using EVNELOR.Action;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public sealed partial class DuplicateSymbolForm : BackgroundFormBase
{
    /// <summary>
    /// Columns are State, Symbol, Name, Words in that order, matching the string array in
    /// createListViewItem and the SubItems indexes 1 and 2 read by the handlers.
    /// </summary>
    private ListView ResultList;
    private ColumnHeader NameColumn;
    private ColumnHeader StateColumn;
    private ContextMenuStrip ResultMenu;
    private IContainer components;
    private ColumnHeader WordsColumn;

    public DuplicateSymbolForm( AppContext context )
        : base( context )
    {
        InitializeComponent();
    }

    #region 表示フォームの表示に必要なメソッド

    public override string Title
    {
        get
        {
            return AppStrings.asr;
        }
    }

    protected override bool CanPluginButtonsEnabled()
    {
        // The form is available only when the configuration holds explanation symbols and the
        // loaded description is not English.
        if( !ConfigAccess.Current().ContainsExplainSymbols )
        {
            return false;
        }

        if( SharedState.mainWindow.GetDescription().IsEnglish )
        {
            return false;
        }

        return true;
    }

    protected override void ExecuteWork( object sender, DoWorkEventArgs e )
    {
        // 説明リストを再取得しておく
        var symbols = new PickupSymbolsInExplain( SharedState.mainWindow.GetDescription().OnlyExplainSymbols,
                                                   SharedState.results.SymbolList.SNList )
                            .Execute() as SymbolNameList;
        // The delegate is created on first use and kept in a static field, so later runs reuse the
        // same Action bound to the shared DelegateCache instance.
        symbols.SNList.ForEach( DelegateCache.addItemAction ?? ( DelegateCache.addItemAction = new Action<SymbolName>( DelegateCache.instance.MarkDuplicateInExplain ) ) );

        e.Result = symbols;
    }
    
    protected override void ApplyResults( object sender, RunWorkerCompletedEventArgs e )
    {
        var symbols = e.Result as SymbolNameList;

        ResultList.BeginUpdate();

        symbols.SNList.ForEach( addSymbolName );

        // 列の幅を整える
        ResultList.AutoResizeColumns( ColumnHeaderAutoResizeStyle.HeaderSize );
        ResultList.EndUpdate();
    }
    
    /// <summary>
    /// 取得した結果を新しいListViewItemで返します。
    /// </summary>
    /// <param name="sm"></param>
    /// <returns></returns>
    private ListViewItem createListViewItem( SymbolName sm )
    {
        // The first entry becomes the item's Text, shown in the State column; it starts empty and
        // is replaced at the end.
        var lvitem = new ListViewItem(new string[] {
                                string.Empty,           // 状態
                                sm.SymbolRaw,           // 記号表記
                                sm.Name,                // 項番
                                string.Join(",", sm.Items1.ToArray()),   // 文言
                            }
                        );
        
        // 状態列の表示を変える
        string txt = string.Empty;
        // The flags are tested in this order and only the first one set counts; a symbol with none
        // keeps an empty state and default colors.
        if( sm.IsMaybeDuplicative )
        {
            txt = "重複可能性：やり直し前後で請求項に変更あり";
            // The item is passed by ref, so whatever the style helper leaves in lvitem is what
            // gets returned and added.
            ConfigAccess.ListStyle().ApplyMatchColors(ref lvitem );
        }
        else if( sm.IsDuplicative )
        {
            txt = "重複疑い：現明細書内説明文の実施例";
            ConfigAccess.ListStyle().ApplyErrorColors(ref lvitem );
        }
        // 見当識解説で使用して重複が分かったら
        else if( sm.IsDuplicativeInExplain )
        {
            txt = "重複文言：やり直し後明細書も存在する段落番号";
            ConfigAccess.ListStyle().ApplyErrorColors(ref lvitem );
        }
        lvitem.Text = txt;

        return lvitem;
    }

    protected override void ClearItems()
    {
        ResultList.Items.Clear();
    }

    private void addSymbolName( SymbolName sm )
    {
        ResultList.Items.Add( createListViewItem( sm ) );
    }

    #endregion

    #region 画面構成

    private void InitializeComponent()
    {
        this.components = new Container();
        ColumnHeader SymbolColumn;
        ComponentResourceManager resources = new ComponentResourceManager( typeof( DuplicateSymbolForm ) );
        this.ResultList = new ListView();
        this.StateColumn = new ColumnHeader();
        this.NameColumn = new ColumnHeader();
        this.WordsColumn = new ColumnHeader();
        this.ResultMenu = new ContextMenuStrip( this.components );
        SymbolColumn = new ColumnHeader();
        this.SuspendLayout();
        // 
        // SymbolColumn
        // 
        resources.ApplyResources( SymbolColumn, "SymbolColumn" );
        // 
        // ResultList
        // 
        this.ResultList.AutoArrange = false;
        this.ResultList.Columns.AddRange( new ColumnHeader[] { this.StateColumn, SymbolColumn, this.NameColumn, this.WordsColumn } );
        this.ResultList.ContextMenuStrip = this.ResultMenu;
        resources.ApplyResources( this.ResultList, "ResultList" );
        this.ResultList.FullRowSelect = true;
        this.ResultList.GridLines = true;
        this.ResultList.HideSelection = false;
        this.ResultList.MultiSelect = false;
        this.ResultList.Name = "ResultList";
        this.ResultList.UseCompatibleStateImageBehavior = false;
        this.ResultList.View = View.Details;
        this.ResultList.SelectedIndexChanged += new EventHandler( this.ResultList_SelectedIndexChanged );
        // 
        // StateColumn
        // 
        resources.ApplyResources( this.StateColumn, "StateColumn" );
        // 
        // NameColumn
        // 
        resources.ApplyResources( this.NameColumn, "NameColumn" );
        // 
        // WordsColumn
        // 
        resources.ApplyResources( this.WordsColumn, "WordsColumn" );
        // 
        // ResultMenu
        // 
        this.ResultMenu.ImageScalingSize = new Size( 20, 20 );
        this.ResultMenu.Name = "ResultMenu";
        resources.ApplyResources( this.ResultMenu, "ResultMenu" );
        this.ResultMenu.Opening += new CancelEventHandler( this.ResultList_Opening );
        // 
        // DuplicateSymbolForm
        // 
        resources.ApplyResources( this, "$this" );
        this.Controls.Add( this.ResultList );
        this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
        this.Name = "DuplicateSymbolForm";
        this.ResumeLayout( false );
    }

    #endregion

    #region 見当識専用の動き

    #region 1行選択したときの動き
    /// <summary>
    /// With a Ja description the search is first run with OnlyExplainSymbols. For any other
    /// non-English language the text stays empty. Then the symbol and name are searched as whole
    /// words.
    /// </summary>
    private void ResultList_SelectedIndexChanged( object sender, EventArgs e )
    {
        if( ResultList.SelectedItems.Count == 0 )
        {
            return;
        }

        // 外国語の情報がロードされていたときは抜ける
        if( SharedState.mainWindow.GetDescription().IsEnglish )
        {
            return;
        }
        
        // 解説のみ一致を検索
        var explainText = string.Empty;
        var d = SharedState.mainWindow.GetDescription();
        switch( d.Language )
        {
            case EVNELOR.Data.Descriptions.Language.Japanease:
                {
                    explainText = d.OnlyExplainSymbols;
                    break;
                }
        }

        {
            // The box is reset and refilled before highlighting, so the highlight below applies to
            // the newly set text.
            SharedState.mainWindow.ResetTextBoxContents();
            SharedState.mainWindow.descriptionBox.SetTeXLine( explainText );
        }
        
        var item = ResultList.SelectedItems[ 0 ];
        // Sub-item 1 is the raw symbol and sub-item 2 the name, both searched as whole words with
        // default regex options.
        SharedState.mainWindow.descriptionBox.SetHighlight( new string[] { item.SubItems[ 1 ].Text, item.SubItems[ 2 ].Text },
            EVNELOR.Action.SearchWord.SearchType.Word, RegexOptions.None );

    }
    #endregion

    #region 右クリックコンテキストメニューオープン時のイベント
    private void ResultList_Opening( object sender, CancelEventArgs e )
    {
        // The state object carries the caption and raw symbol into the menu item's click handler,
        // OpenRewriteForm.
        var state = new MenuItemState();

        // 一度item一覧クリア
        var ctl = ResultMenu;
        // Items are rebuilt on every opening, so any early return below leaves the menu with no
        // items.
        ctl.Items.Clear();

        if( !SharedState.Config.LicenseConfig.RewriteEnabled )
        {
            return;
        }

        if( SharedState.mainWindow.GetDescription().Language == EVNELOR.Data.Descriptions.Language.English )
        {
            return;
        }

        // 選択していないときは抜ける
        var list = ResultList;
        if( list.SelectedItems.Count == 0 )
        {
            return;
        }

        var selectedItem = list.SelectedItems[ 0 ];

        // 解説のみ一致
        state.caption = string.Empty;
        var menuText = string.Empty;
        state.symbolRaw = string.Empty;
        var d = SharedState.mainWindow.GetDescription();
        switch( d.Language )
        {
            case EVNELOR.Data.Descriptions.Language.Japanease:
                state.caption = "解説用の課題のみ1回検索一致です";

                menuText = state.caption + "（詳細）";
                // The raw symbol comes from the Symbol column of the selected row.
                state.symbolRaw = selectedItem.SubItems[1].Text;
                break;
        }

        // 右クリックで表示項目追加
        ctl.Items.Add( menuText, null, new EventHandler( state.OpenRewriteForm ) );

        // When a ContextMenuStrip opens with no items, WinForms raises this event with Cancel
        // already true, so it is reset here after the item is added to let the menu show.
        e.Cancel = false;
    }
    #endregion
    #endregion

    private sealed class SymbolHolder
    {
        public SymbolName symbol;
    }

    private sealed partial class MenuItemState
    {
        public string caption;
        public string symbolRaw;
    }

    [Serializable]
    private sealed partial class DelegateCache
    {
        /// <summary>
        /// Static, so the cached delegates outlive any single form and are shared by every
        /// instance.
        /// </summary>
        public static Func<SymbolName, string> textSelector;
        public static Action<SymbolName> addItemAction;
        /// <summary>
        /// The single shared instance that addItemAction is bound to in ExecuteWork.
        /// </summary>
        public static readonly DelegateCache instance = new DelegateCache();
    }
}
