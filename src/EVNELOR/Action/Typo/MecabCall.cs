/*
 * Provides yes/no tests on MeCab nodes by splitting the comma-separated Feature string, whose
 * first field is the part of speech and second its subclass; the particle tests also check the
 * node's surface form. CharacterStr holds a regex that finds a claim heading with half-width or
 * full-width digits, such as 【請求項１】 or 【請求項12】, but not 【請求項】 with no number.
 */
using System.Collections.Generic;
using NMeCab;

namespace EVNELOR.Action.Typo
{
    /// <summary>
    /// 主語の有無の判定に使う形態素の問い合わせ (IPADIC の素性: 品詞,品詞細分類1,…)
    /// </summary>
    internal static class MecabCall
    {
        /// <summary>
        /// 文字列を形態素に分ける
        /// </summary>
        public static IEnumerable<MeCabNode> Parse(MeCabTagger tagger, string text)
        {
            return tagger.Parse(text);
        }

        /// <summary>
        /// 主語になり得る語（名詞・代名詞。非自立・接尾・数は除く）
        /// </summary>
        public static bool IsSubjectWord(MeCabNode node)
        {
            var f = node.Feature.Split(',');
            // The 名詞 test runs first, so f[1] is read only for nouns. Example: 装置 tagged 名詞,一般
            // passes, while a node tagged 名詞,数 or 名詞,接尾 fails.
            return f[0] == "名詞" && f[1] != "非自立" && f[1] != "接尾" && f[1] != "数";
        }

        /// <summary>
        /// 主語を示す助詞（は・が）
        /// </summary>
        public static bool IsSubjectParticle(MeCabNode node)
        {
            var f = node.Feature.Split(',');
            // Both conditions must hold: the part of speech is 助詞 and the surface is exactly は or
            // が, so a longer particle such as では fails the surface check.
            return f[0] == "助詞" && (node.Surface == "は" || node.Surface == "が");
        }

        /// <summary>
        /// 接尾（名詞,接尾）
        /// </summary>
        public static bool IsSuffix(MeCabNode node)
        {
            var f = node.Feature.Split(',');
            return f[0] == "名詞" && f[1] == "接尾";
        }

        /// <summary>
        /// 語をつなぐ助詞（の・と）
        /// </summary>
        public static bool IsConnective(MeCabNode node)
        {
            var f = node.Feature.Split(',');
            // Same shape as IsSubjectParticle but for の and と; the surface must match exactly.
            return f[0] == "助詞" && (node.Surface == "の" || node.Surface == "と");
        }
    }

    /// <summary>
    /// 文字列の判定に使う正規表現
    /// </summary>
    internal static class CharacterStr
    {
        /// <summary>
        /// 請求項の記載を含む段落（【請求項ｎ】の見出し）
        /// </summary>
        public static readonly System.Text.RegularExpressions.Regex RegexParagraphFromClaim =
            new System.Text.RegularExpressions.Regex(@"【請求項[0-9０-９]+】");
    }
}
