/*
 * Appends one entry per call to SharedState.logFilePath: a sortable timestamp, the code in
 * brackets and the detail, then the exception text on the next line.
 */
using System;
using System.IO;

/// <summary>
/// エラーログ（設定フォルダのログファイルに追記）
/// </summary>
public static class ErrorLogger
{
    /// <param name="code">-1: 対処されなかった例外</param>
    public static void Write(Exception ex, int code, string detail)
    {
        string text = string.Format("{0:s} [{1}] {2}{3}{4}{3}", DateTime.Now, code, detail, Environment.NewLine, ex);
        File.AppendAllText(SharedState.logFilePath, text);
    }
}
