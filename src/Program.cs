/*
 * Entry point. It sets the settings file path, records today's start in Tokyo time, loads the
 * configuration, starts the IPC host and applies culture and font defaults. It then either handles
 * command-line options and returns, or shows the first-run dialog and runs through AppShutdown. An
 * unhandled exception is logged, can reset the settings, and ends the application.
 */
using System;
using EVNELOR.Action;
using GALNOTO.Auth.GUI;
using GALNOTO.Config;

static class Program
{
    [STAThread]
    private static void Main ( string[] args )
    {
        System.AppDomain.CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler ( GlobalUnhandledException );

        System.Windows.Forms.Application.EnableVisualStyles ();
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault ( false );

        // 設定ファイル（ライセンス情報も同じファイル）を Load より前に決める
        GALNOTO.Config.Config.ConfigFilePath = GALNOTO.Config.Config.GetSettingFolderPath () + "\\license.json";

        // The Unix branch uses the IANA zone id and other platforms use the Windows id. Local
        // midnight is converted, so with a UTC local zone it becomes 09:00 of the same day in
        // Tokyo.
        var jst = System.TimeZoneInfo.FindSystemTimeZoneById ( Environment.OSVersion.Platform == PlatformID.Unix ? "Asia/Tokyo" : "Tokyo Standard Time" );
        var nowtime = System.TimeZoneInfo.ConvertTime ( System.DateTime.Today, jst );
        SharedState.startTime = nowtime;

        // Load must follow the ConfigFilePath assignment above, and everything after it reads
        // SharedState.Config.
        SharedState.Config = EvnelorConfig.Load ();
        // IPC（gRPC / WCF）を起動
        ServiceHostBootstrap.StartTask ().Start ();
        SetDefaultCI ();

        if ( SharedState.Config.LicenseConfig.EnableAutoDeactivation )
        {
            LicenseDeactivator.Deactivate ( null, false );
        }

        // When the arguments are handled here, the program returns without any dialog or main
        // window.
        if ( CommandLineParser.TryParseOptions ( args ) )
        {
            return;
        }

        CreateFirstTimeGreetDialog ();

        // The culture and font defaults are applied again when HandleModifierClick returns true.
        if ( ModifierClickHandler.HandleModifierClick () )
        {
            SetDefaultCI ();
        }

        AppShutdown.Run ();

    }

    /// <summary>
    /// Sets the current thread's UI culture from the configured name and fills missing font and
    /// start settings from the control defaults.
    /// </summary>
    internal static void SetDefaultCI ()
    {
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo ( SharedState.Config.GeneralConfig.CultureInfo );
        SharedState.Config.GeneralConfig.ComplementFontInfoIfNull ( System.Windows.Forms.Control.DefaultFont.Name, System.Windows.Forms.Control.DefaultFont.Size );
        SharedState.Config.GUIConfig.ComplimentStartInfoIfNull ();
    }

    private static void CreateFirstTimeGreetDialog ()
    {
        using ( var f = new StartupDialog ( "Welcome", "Welcome message" ) )
        {
            if ( SharedState.Config.IsFirstBoot )
            {
                f.ShowDialog ();
            }
        }
    }

    /// <summary>
    /// アプリケーションが対処しない例外が生じたときのイベント
    /// </summary>
    private static void GlobalUnhandledException ( object sender, UnhandledExceptionEventArgs e )
    {
        try
        {
            // 原因不明の致命的なエラーが発生
            Exception ex = (Exception)e.ExceptionObject;
            ErrorLogger.Write ( ex, -1, string.Empty );

            string cr = Environment.NewLine;
            string message = "内部エラーが発生しました。当ソフトウェアを再起動してください。" + cr + "このエラーが再度発生するときは、一度当ソフトウェアをアンインストールしてから、" + cr + @"インストールし直してください。" + cr + @"インストール後はhttps://www.vendor.example/downloadよりBETA版をご入手ください。" + cr + "なお、同梱のreadme.txtもご参照ください。" + cr + "アンインストールの前に、設定のエクスポートを行うことをオススメします。";
            message += cr + cr + "それでも本エラーが発生する場合、設定内容に問題がある可能性があります。設定をリセットしますか？";
            // Answering Yes replaces the configuration with a new default instance and saves it.
            // In every case the finally block exits the application.
            if ( System.Windows.Forms.MessageBox.Show ( message, "問題が発生しました", System.Windows.Forms.MessageBoxButtons.YesNo ) == System.Windows.Forms.DialogResult.Yes )
            {
                SharedState.Config = new EvnelorConfig ();
                SharedState.Config.Save ();
                System.Windows.Forms.MessageBox.Show ( "設定をリセットしました。ソフトウェアを再起動します。", "設定をリセットしました" );
            }
        }
        finally
        {
            System.Windows.Forms.Application.Exit ();
        }
    }
}
