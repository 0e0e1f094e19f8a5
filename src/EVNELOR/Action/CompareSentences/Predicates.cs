/*
 * Splits text into morphemes with an NMeCab tagger and reduces them to the base forms of nouns,
 * verbs and adjectives.
 */
using System.Collections.Generic;
using System.Linq;
using EVNELOR.Action.Claim;
using NMeCab;

namespace EVNELOR.Action.CompareSentences
{
    /// <summary>
    /// 文を形態素に分け、内容語（名詞・動詞・形容詞）の原形を取り出す
    /// </summary>
    public static class Predicates
    {
        /// <summary>
        /// 形態素解析した語の並び（素性を持たない文頭・文末の節点は除く）
        /// </summary>
        public static List<NodeExt> CreateWord(MeCabTagger tagger, string text)
        {
            // Keeps only nodes whose feature string is non-null and has at least seven
            // comma-separated fields.
            return tagger.Parse(text)
                .Where(node => node.Feature != null && node.Feature.Split(',').Length > 6)
                .Select(node => new NodeExt(node))
                .ToList();
        }

        /// <summary>
        /// 内容語の原形（原形がない語は表層形）
        /// </summary>
        public static List<string> RootForm(List<NodeExt> words)
        {
            return words
                .Where(word => word.品詞 == "名詞" || word.品詞 == "動詞" || word.品詞 == "形容詞")
                .Select(word => word.基本形 == "*" ? word.Surface : word.基本形)
                .ToList();
        }
    }
}
