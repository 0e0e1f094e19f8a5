/*
 * Writes messages to standard output or standard error, first allocating a console window through
 * kernel32 on non-Unix platforms, at most once per process.
 */
using System;
using System.Runtime.InteropServices;

public static class ConsoleHelper
{
    [DllImport("kernel32.dll", SetLastError=true)]
    private static extern bool AllocConsole();

    /// <summary>
    /// Set after the first attempt even when AllocConsole fails, so allocation is never retried on
    /// later writes.
    /// </summary>
    private static bool consoleAllocated = false;

    public static void WriteLine(string message)
    {
        EnsureConsole();

        Console.WriteLine(message);
    }

    public static void WriteErrorLine(string message)
    {
        EnsureConsole();

        Console.Error.WriteLine(message);
    }

    private static void EnsureConsole()
    {
        if (!consoleAllocated)
        {
            // kernel32 exists only on Windows; elsewhere the process already writes to its standard streams.
            if (Environment.OSVersion.Platform != PlatformID.Unix) AllocConsole();
            consoleAllocated = true;
        }
    }
}
