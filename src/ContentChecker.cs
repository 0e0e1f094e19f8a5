/*
 * Decides whether text should be skipped by testing it against strings from StringTable and
 * LocalizedText in a fixed order: an exclusion match returns false, then two markers found
 * together return true, then short text returns false, and otherwise any keyword match decides.
 */
using System.Collections.Generic;
using System.Linq;

public static class ContentChecker
{
    public static bool ShouldSkipContent(string content)
    {
        // This check runs first, so text holding either string is never skipped, even when the
        // later pair or keywords also match; content must not be null, since Contains is called on
        // it.
        if (content.Contains(StringTable.GetString(-2018598529)) || content.Contains(LocalizedText.LocalizedString046()))
        {
            return false;
        }
        if (content.Contains(StringTable.GetString(-2018595673)) && content.Contains(StringTable.GetString(-2018595652)))
        {
            return true;
        }
        // Text that reaches this point under 500 characters is kept: 499 characters returns false,
        // while 500 goes on to the keyword scan.
        if (content.Length < 500)
        {
            return false;
        }
        var keywords = new List<string>
        {
            StringTable.GetString(-2018595693),
            StringTable.GetString(-2018582843),
            StringTable.GetString(-2018595684),
            StringTable.GetString(-2018595977),
            StringTable.GetString(-2018596028),
            StringTable.GetString(-2018596011),
            StringTable.GetString(-2018596054),
            StringTable.GetString(-2018596040),
            StringTable.GetString(-2018596082),
            StringTable.GetString(-2018596066),
            StringTable.GetString(-2018595867),
            StringTable.GetString(-2018595849),
            StringTable.GetString(-2018595901),
        };
        return keywords.Any(keyword => content.Contains(keyword));
    }
}
