/*
 * Compares a stamp read from version.txt in the update subfolder of the current directory against
 * version.txt in the current directory itself, reporting a mismatch or any read failure as false.
 */
using System;
using System.IO;

public static class IntegrityChecker
{
    static readonly string localEVNELOR = Environment.CurrentDirectory + @"\";
    static readonly string updateFolder = Environment.CurrentDirectory + @"\update\";
    static readonly string filename = @"version.txt";

    public static string ReadStampValue()
    {
        // Keeps the text before the first separator, so "1.2verString" gives "1.2"; empty text
        // yields no pieces and the indexing throws.
        return ReadStampText().Split(new string[] { @"verString" }, StringSplitOptions.RemoveEmptyEntries)[0];
    }

    public static string ReadStampText()
    {
        string filepath = (updateFolder + @"\" + filename);

        if (!File.Exists(filepath))
        {
            throw new Exception("存在しません");
        }

        try
        {
            return File.ReadAllText(filepath);
        }
        catch
        {
            throw new Exception("読込み失敗");
        }
    }

    public static string ReadReferenceText()
    {
        string filepath = localEVNELOR + @"\" + filename;

        if (!File.Exists(filepath))
        {
            throw new Exception("存在しません");
        }

        try
        {
            return File.ReadAllText(filepath);
        }
        catch
        {
            throw new Exception("読込み失敗");
        }
    }

    public static bool StampMatches()
    {
        try
        {
            // Only the stamp's leading part is compared, against the whole reference file, so a
            // trailing newline in the reference makes them differ.
            return ReadStampValue() == ReadReferenceText();
        }
        catch
        {
            return false;
        }
    }

    public static bool Is64BitSystem()
    {
        return Environment.Is64BitOperatingSystem;
    }
}
