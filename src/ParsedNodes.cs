/*
 * Lazily yields MeCab nodes after the first until one lacks a feature, and streams a text block's
 * lines before completing enumeration.
 */
using System.Collections.Generic;

internal static class ParsedNodes
{
    private static IEnumerable<NMeCab.MeCabNode> ParseNodes(this NMeCab.MeCabTagger tagger, string text)
    {
        for (NMeCab.MeCabNode node = tagger.ParseToNode(text).Next; node != null && node.Feature != null; node = node.Next)
            yield return node;
        yield break;
    }
}

public sealed partial class TextBlockSource : TextSourceBase
{

    private IEnumerable<string> AllLines
    {
        get
        {
            foreach (var line in GetLines())
                yield return line;

            // Runs only when the caller reads past the last line.
            CompleteEnumeration();

            yield break;
        }
    }
}
