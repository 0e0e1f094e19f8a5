/*
 * Runs MoveFileGateCmd.exe from the Tools folder and returns its output as text. Two
 * IntegrityChecker checks must pass first, or an exception is thrown before any process starts.
 */
using System;
using System.Threading.Tasks;
using Cysharp.Diagnostics;

public static class ProcessRunner
{
    public static async Task<string> RunProcessAsync(string moveFilePath, string toolPath, bool isCommandMode)
    {
        if (!IntegrityChecker.Is64BitSystem())
        {
            throw new Exception("ツールがありません");
        }
        if (!IntegrityChecker.StampMatches())
        {
            throw new Exception("移動するファイルがありません");
        }
        try
        {
            // Built from the current working directory rather than the executable's folder, so
            // changing the working directory changes which tool and config are used.
            var path = Environment.CurrentDirectory + @"\Tools\";
            string toolFilePath = StringHelper.Quotation(path + "MoveFileGateCmd.exe");
            string configFilePath = StringHelper.Quotation(path + "MoveTool.xml");

            var information = string.Empty;

            // Command mode passes only the config and file paths; otherwise the tool path is added
            // as a third quoted argument.
            if (isCommandMode)
            {
                information = configFilePath + " " + StringHelper.Quotation(moveFilePath);
            }
            else
            {
                information = configFilePath + " " + StringHelper.Quotation(moveFilePath) + " " + StringHelper.Quotation(toolPath);
            }

            //実行する
            var result = await ProcessX.StartAsync(toolFilePath + " " + information).ToTask();
            // Output lines are joined with newlines. A ProcessErrorException is returned as text
            // rather than thrown, so callers see failure and output the same way.
            return string.Join(Environment.NewLine, result);
        }
        catch (ProcessErrorException ex)
        {
            return ex.ToString();
        }
    }
}
