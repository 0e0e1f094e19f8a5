/*
 * Base for tool windows whose content is computed in the background. Subclasses supply the title,
 * an enable test, the work, and how to show its result. The base owns a single BackgroundWorker
 * and starts it whenever the window is shown or RunWork is called. On completion, errors go to a
 * message box; otherwise ApplyResults receives the worker's result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// ツールウィンドウの基底（メイン画面 AppContext から new X(this) で開く）。
/// 表示・再表示のたびに ClearItems → ExecuteWork（BackgroundWorker）→ ApplyResults の順に動き、
/// CanPluginButtonsEnabled が false のときは作業をしない。
/// </summary>
public abstract class BackgroundFormBase : Form
{
    private readonly BackgroundWorker worker = new BackgroundWorker();

    protected BackgroundFormBase( AppContext owner )
    {
        this.MainWindow = owner;
        // DoWork forwards to ExecuteWork, so a subclass's work runs on the worker thread, not the
        // UI thread.
        this.worker.DoWork += ( sender, e ) => this.ExecuteWork( sender, e );
        this.worker.RunWorkerCompleted += this.Worker_RunWorkerCompleted;
    }

    /// <summary>開いたメイン画面</summary>
    public AppContext MainWindow { get; private set; }

    /// <summary>タイトル</summary>
    public abstract string Title { get; }

    /// <summary>いまの明細書でこの画面を使えるか（メニュー・ボタンの有効状態）</summary>
    protected abstract bool CanPluginButtonsEnabled();

    /// <summary>バックグラウンドの作業（結果は e.Result へ）</summary>
    protected abstract void ExecuteWork( object sender, DoWorkEventArgs e );

    /// <summary>作業の結果を画面へ（UI スレッド）</summary>
    protected abstract void ApplyResults( object sender, RunWorkerCompletedEventArgs e );

    /// <summary>表示を消す</summary>
    protected abstract void ClearItems();

    /// <summary>明細書が読み込まれていて、この画面を使えるか</summary>
    public bool IsEnabledForCurrent()
    {
        // Needs both the main window and a loaded Description before the subclass's own test is
        // asked.
        return SharedState.mainWindow != null && SharedState.mainWindow.GetDescription() != null && this.CanPluginButtonsEnabled();
    }

    /// <summary>表示を消して作業をやり直す（使えないときは消すだけ）</summary>
    public void RunWork()
    {
        // Clearing comes first, so stale content disappears even when no work starts.
        this.ClearItems();
        // A running worker is not restarted, because RunWorkerAsync throws while it is busy.
        if( !this.IsEnabledForCurrent() || this.worker.IsBusy )
        {
            return;
        }
        this.worker.RunWorkerAsync();
    }

    /// <summary>作業中か</summary>
    public bool IsBusy
    {
        get { return this.worker.IsBusy; }
    }

    protected override void OnLoad( EventArgs e )
    {
        base.OnLoad( e );
        this.Text = this.Title;
        // The main window becomes the owner only for a modeless window that has no owner yet, for
        // example one opened without Show(owner).
        if( this.MainWindow != null && this.Owner == null && !this.Modal )
        {
            this.Owner = this.MainWindow;
        }
    }

    protected override void OnShown( EventArgs e )
    {
        base.OnShown( e );
        this.RunWork();
    }

    private void Worker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
    {
        // The window may close while the worker is still running; in that case the result is
        // dropped.
        if( this.IsDisposed )
        {
            return;
        }
        if( e.Error != null )
        {
            // On failure ApplyResults is skipped, so the display stays cleared.
            MessageBox.Show( this, e.Error.Message, this.Title, MessageBoxButtons.OK, MessageBoxIcon.Error );
            return;
        }
        this.ApplyResults( sender, e );
    }
}
