/*
 * Creates the main window and publishes it as SharedState.mainWindow before the message loop
 * starts. It then blocks in Application.Run until the window closes, and finally closes the
 * service host if one was set.
 */
using System.Windows.Forms;

/// <summary>
/// メイン画面を作って走らせ、終わったら IPC を閉じる（終了時の保存はメイン画面を閉じるときに LicenseGuard.SaveAllData）
/// </summary>
internal static class AppShutdown
{
    public static void Run()
    {
        var window = new AppContext();
        SharedState.mainWindow = window;
        Application.Run(window);
        if (SharedState.serviceHost != null)
        {
            SharedState.serviceHost.Close();
        }
    }
}
