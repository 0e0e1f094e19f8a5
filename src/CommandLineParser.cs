/*
 * Parses the command-line arguments, can reload configuration from a given path and run online
 * activation, then returns whether the exit token or activation-only flag was given.
 */
using CommandLine;
using System.Threading.Tasks;
using GALNOTO.Auth.GUI;
using GALNOTO.Auth.GUI.Actions;

public static class CommandLineParser
{
    public static bool TryParseOptions(string[] args)
    {
        bool Succeeded = false;

        // Succeeds only when parsing works and ExitToken is exactly "VC3422", or --auth-online-only ran;
        // parse errors (and --help) leave false.
        Parser.Default.ParseArguments<CommandLineOptions>(args).WithParsed(o =>
         {
             // --config: 利用する設定ファイルを読み直す
             if (o.ConfigPath != null)
             {
                 GALNOTO.Config.Config.ConfigFilePath = o.ConfigPath;
                 // The reload must come before the activation block, because the fallback license
                 // key there is read from SharedState.Config.
                 SharedState.Config = EvnelorConfig.Load();
                 // 起動時の設定と同じく、文化とフォントの既定値を補う
                 Program.SetDefaultCI();
             }

             // --auth-online(-only): ウィザードのオンライン認証を実行する。-k/--key は保存済みのキーを上書きする
             if (o.AuthOnline || o.AuthOnlineOnly)
             {
                 var key = o.LicenseKey ?? SharedState.Config.LicenseConfig.LicenseKey;
                 // Task.Run keeps the async continuation off the caller's synchronization context,
                 // while .Result blocks until activation finishes.
                 var response = Task.Run(() => new OnlineAuth(key, FormAuth.HttpClientFactory).ActivateAsync()).Result;
                 if (response.IsSuccess)
                 {
                     // The response's ErrorMessage is printed on success too, but to normal
                     // output.
                     ConsoleHelper.WriteLine(response.ErrorMessage);
                 }
                 else
                 {
                     ConsoleHelper.WriteErrorLine(response.ErrorMessage);
                 }
                 // This follows the flag, not IsSuccess, so a failed activation still returns
                 // true.
                 Succeeded = o.AuthOnlineOnly;
             }

             switch (o.ExitToken)
             {
                 case "VC3422":
                     Succeeded = true;
                     break;
             }
         });

        // If parsing fails, the WithParsed callback never runs and this stays false.
        return Succeeded;
    }
}
