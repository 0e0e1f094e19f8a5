/*
 * Lazily yields the nodes a MeCab tagger returns for a text.
 */
using System.Collections.Generic;

public static class NodeSequence
{
    private static IEnumerable<NMeCab.MeCabNode> ParseNodes(this NMeCab.MeCabTagger tagger, string text)
    {
        for (NMeCab.MeCabNode node = tagger.ParseToNode(text).Next; node != null; node = node.Next)
        {
            // A null feature ends the sequence, even if later nodes exist.
            if (node.Feature == null)
                break;

            yield return node;
        }
        yield break;
    }
}
