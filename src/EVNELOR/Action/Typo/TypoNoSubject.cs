/*
 * Flags clauses ending in 代わって whose words show no subject, using MeCab morphological analysis
 * through MecabCall. Search filters the paragraph list given to the constructor, pulls each
 * candidate clause out with a regular expression, and passes it to _IsSubjectAlive, which parses
 * the clause and looks for a subject word followed by a subject particle. All hits from all
 * paragraphs are merged into at most one warning item. The tagger is a single static instance
 * shared by every object of this class.
 */
using NMeCab;

using GALNOTO.Config;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using EVNELOR.Data.Descriptions;
using EVNELOR.Data.Result;
using EVNELOR.Extensions;

namespace EVNELOR.Action.Typo
{
    public class TypoNoSubject : SearchBase
    {
        private List<Paragraph> _paragraphs;

        #region コンストラクタ

        public TypoNoSubject(List<Paragraph> paragraphs)
        {
            _SetParagraphs(paragraphs);
        }

        #endregion


        /// <summary>形態素解析器</summary>
        private static readonly MeCabTagger _TAGGER = MeCabTagger.Create();


        #region 被参照メソッド

        /// <summary>
        /// 主語無し
        /// </summary>
        /// <returns></returns>
        public List<VariousItem> Search()
        {
            Regex exclusion = new Regex("（符号の説明）");
            // A match runs from an optional comma through text with no 、 or 。 up to 代わって; for
            // 「Aは、Bに代わって」 the match is 「、Bに代わって」, so the subject test sees only B's clause and
            // never A, and the leading comma is still present when it runs.
            Regex regex1 = new Regex("、?[^、。]*代わって");

            // Paragraphs whose text matches CharacterStr.RegexParagraphFromClaim are left out
            // entirely; only the rest are scanned.
            var mainParagraphs = _GetParagraphs().Where(paragraph => !CharacterStr.RegexParagraphFromClaim.IsMatch(paragraph.Text));
            
            var outputParags = new List<int>();
            var addWords = new List<string>();
            foreach (var item in mainParagraphs)
            {
                // The literal marker （符号の説明） is removed before clause matching, so it never
                // becomes part of a reported clause.
                string str = exclusion.Replace(item.Text, string.Empty);
                // The matched text is the clause that ends with the phrase, so the subject test sees
                // the words before it.
                var subjectlessClauses = regex1.Matches(str).Cast<Match>().Select(t=>t.Value)
                    .Where(t => !_IsSubjectAlive(t))
                    .Where(t => !String.IsNullOrEmpty(t))
                    .Select(t=>t.RemoveStart("、"));

                if (subjectlessClauses.Any())
                {
                    outputParags.Add(item.Number);
                    addWords.AddRange(subjectlessClauses);
                }
            }
            // A paragraph number is added at most once per loop pass, so this only collapses
            // separate paragraphs that share a number.
            outputParags = outputParags.Distinct().ToList();

            {
                var items = new List<VariousItem>();
                if (outputParags.Any())
                {
                    // Clauses are joined as 「x」,「y」 in paragraph order; repeated clauses are kept,
                    // not merged.
                    var words = "「" + String.Join("」,「", addWords) + "」";
                    var item = new VariousItem(outputParags, words, "ってのは主語の欠落等に誤りは無いか", VariousItem.Possibility.Low);
                    item.Info.Level = AlertInfo.AlertLevel.Warning;
                    item.Info.Message = "ってのみが使われている箇所があります";
                    items.Add(item);
                }

                return items;
            }
        }

        #endregion

        private Boolean _IsSubjectAlive(string pstr)
        {
            //「」はない方が圧倒的に良い
            Regex regex1 = new Regex("[「」]");
            Regex regex2 = new Regex("[\r\n]");
            Regex regex3 = new Regex("[（）()' ]");

            //前処理
            var str = pstr;
            // Brackets, line breaks, parentheses, apostrophes and half-width spaces are stripped
            // first, so they do not become tokens sitting between the nodes the pair checks below
            // compare.
            str = regex1.Replace(str, string.Empty);
            str = regex2.Replace(str, string.Empty);
            str = regex3.Replace(str, string.Empty);

            var nodes = MecabCall.Parse(_TAGGER, str).ToArray();

            // Two patterns count as a subject: a subject word directly before a subject particle,
            // or one with a single suffix or connective node between them. The loop bounds keep
            // i+1 and i+2 inside the array; with fewer than two nodes nothing is tested and the
            // clause counts as subjectless.
            for (int i = 0; i < nodes.Length - 1; i++)
            {
                if (MecabCall.IsSubjectWord(nodes[i]) && MecabCall.IsSubjectParticle(nodes[i + 1]))
                {
                    return true;
                }
            }

            for (int i = 0; i < nodes.Length - 2; i++)
            {
                if (MecabCall.IsSubjectWord(nodes[i]))
                {
                    if (MecabCall.IsSuffix(nodes[i + 1]) && MecabCall.IsSubjectParticle(nodes[i + 2]))
                    {
                        return true;
                    }
                    if (MecabCall.IsConnective(nodes[i + 1]) && MecabCall.IsSubjectParticle(nodes[i + 2]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #region アクセサ

        /// <summary>段落リストを上書きします。</summary>
        /// <param name="pParagraphs">上書きする段落リスト</param>
        private void _SetParagraphs(List<Paragraph> pParagraphs) { _paragraphs = pParagraphs; }

        /// <summary>段落リストを返します。</summary>
        /// <returns>段落リスト</returns>
        private List<Paragraph> _GetParagraphs() { return _paragraphs; }

        #endregion

        /// <summary>
        /// The config is ignored and the result equals Search().
        /// </summary>
        public List<VariousItem> Search(EvnelorConfig config)
        {
            return Search();
        }
    }
}
