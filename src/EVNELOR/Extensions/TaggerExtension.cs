/*
 * Tests MeCab nodes for part-of-speech classes. Each test splits the node's comma-separated
 * Feature string and compares fixed fields with Japanese tag names. Split simply wraps
 * tagger.Parse. A Feature string with fewer fields than the index a test reads throws
 * IndexOutOfRangeException.
 */
using System.Collections.Generic;
using NMeCab;

namespace EVNELOR.Extensions
{
    public static class TaggerExtension
    {
        public static bool Isサ変接続名詞(this MeCabNode node)
        {
            // Field 0 is the main part of speech and field 1 its subclass. A noun passes when the
            // subclass is either サ変接続 or サ変動詞.
            string pos1 = node.Feature.Split(',')[0];
            string pos2 = node.Feature.Split(',')[1];
            return pos1 == "名詞" && (pos2 == "サ変接続" || pos2 == "サ変動詞");
        }

        public static bool Is動詞する(this MeCabNode node)
        {
            string surface = node.Surface.Trim();
            string pos0 = node.Feature.Split(',')[0];
            string pos1 = node.Feature.Split(',')[1];
            // Field 6 is the base form, so every conjugated form of する that is tagged 動詞 and 自立
            // passes.
            string org = node.Feature.Split(',')[6];
            return pos0 == "動詞" && pos1 == "自立" && org == "する";
        }

        public static bool Is並立助詞(this MeCabNode node)
        {
            string surface = node.Surface.Trim();
            string pos0 = node.Feature.Split(',')[0];
            // Only the particle と matches, compared on the trimmed surface.
            return surface == "と" && pos0 == "助詞";
        }

        public static bool Is動詞(this MeCabNode node)
        {
            string surface = node.Surface.Trim();
            string pos0 = node.Feature.Split(',')[0];
            return pos0 == "動詞";
        }

        public static bool Is副助詞(this MeCabNode node)
        {
            string pos1 = node.Feature.Split(',')[1];
            return pos1 == "副助詞";
        }

        public static bool Is格助詞(this MeCabNode node)
        {
            string surface = node.Surface.Trim();
            string pos0 = node.Feature.Split(',')[0];
            // Only the particles が, を and に match. Other particles fail even though field 0 is 助詞.
            return (surface == "が" || surface == "を" || surface == "に") && pos0 == "助詞";
        }

        public static bool Is名詞(this MeCabNode node)
        {
            string pos0 = node.Feature.Split(',')[0];
            return pos0 == "名詞";
        }

        public static IEnumerable<MeCabNode> Split(this MeCabTagger tagger, string text)
        {
            return tagger.Parse(text);
        }
    }
}
