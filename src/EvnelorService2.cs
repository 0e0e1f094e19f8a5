/*
 * Lets an external editor start a check over WCF and wait for it. TryCheckAsync hands the text to
 * the main window on its UI thread, and WaitAsync returns the task of the last accepted check. A
 * single shared service instance handles all calls, so the check field links the two.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using EVNELOR.Contract;

/// <summary>
/// WCF (IPC V1) のチェックサービス：エディタがファイル名と本文を渡し、チェックの終わりを待つ
/// </summary>
[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
public sealed class EvnelorService2 : IEvnelorContract
{
    /// <summary>
    /// Starts as a completed task holding false, so the first request is accepted and a WaitAsync
    /// call made before any request finishes at once with false.
    /// </summary>
    private Task<bool> check = Task.FromResult(false);

    /// <summary>gRPC の SetCheckedFileName と同じ</summary>
    public void SetCheckedFileName(string filename)
    {
        SharedState.SetCheckedFilePath(filename);
    }

    /// <summary>
    /// 本文 (UTF-8) をメイン画面に読み込ませてチェックを始める。画面がない、または前のチェック中なら受け付けない
    /// </summary>
    public bool TryCheckAsync(MemoryStream text)
    {
        var window = SharedState.mainWindow;
        if (window == null || !check.IsCompleted)
        {
            return false;
        }
        string raw = Encoding.UTF8.GetString(text.ToArray());
        var done = new TaskCompletionSource<bool>();
        // The field is replaced before the work is dispatched, so a WaitAsync right after this
        // call already sees the new task, and later requests are refused until it completes.
        check = done.Task;
        window.BeginInvoke(new Action(async () =>
        {
            try
            {
                await window.LoadSpecificationAsync(raw);
                done.SetResult(true);
            }
            catch (Exception)
            {
                // A failure while loading still completes the task, with false, so waiting callers
                // are released.
                done.SetResult(false);
            }
        }));
        return true;
    }

    /// <summary>最後に受け付けたチェックが終わると完了する (true = 終わった)</summary>
    public Task<bool> WaitAsync()
    {
        return check;
    }
}
