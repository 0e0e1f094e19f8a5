/*
 * Warns about paragraphs that contain words from the user's trademark dictionaries. Search(config)
 * reads each enabled dictionary file into a word list, and Search(list) expands every entry into a
 * trimmed and a space-free variant, builds a case-insensitive pattern for each, and reports one
 * warning per variant that appears, listing the numbers of the paragraphs holding it. The
 * paragraph list comes from the constructor and is only read.
 */
using GALNOTO.Config;
using GALNOTO.Config.SubConfig;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using EVNELOR.Data.Descriptions;
using EVNELOR.Data.Result;

namespace EVNELOR.Action.Typo
{
    public class TypoRegisteredTrademark : SearchBase
    {
        private List<Paragraph> _paragraphs;

        #region コンストラクタ

        public TypoRegisteredTrademark(List<Paragraph> paragraphs)
        {
            _SetParagraphs(paragraphs);
        }

        #endregion

        #region アクセサ

        /// <summary>段落リストを上書きします。</summary>
        /// <param name="pParagraphs">上書きする段落リスト</param>
        private void _SetParagraphs(List<Paragraph> pParagraphs) { _paragraphs = pParagraphs; }

        /// <summary>段落リストを返します。</summary>
        /// <returns>段落リスト</returns>
        private List<Paragraph> _GetParagraphs() { return _paragraphs; }



        #endregion

        #region 被参照メソッド

        /// <summary>
        /// Each distinct variant is tested against every paragraph independently, so one entry can
        /// produce two items, for example for 「AB C」 and 「ABC」, and an empty list gives an empty
        /// result.
        /// </summary>
        public List<VariousItem> Search(List<String> list)
        {
            var items = new List<VariousItem>();

            var words = _createList(list);
            words.ForEach(word =>
            {
                var listRegex = _UnifiedNotationCheck(word);
                var outputParags = new List<int>();
                _GetParagraphs().ForEach(item =>
                {
                    // IsMatch is true whenever the word occurs in the text in any letter case,
                    // because the prefix group is optional and the suffix group can match nothing.
                    if (listRegex.IsMatch(item.Text))
                    {
                        outputParags.Add(item.Number);
                    }
                });

                outputParags = outputParags.Distinct().ToList();

                if (outputParags.Any())
                {
                    var newItem = new VariousItem(outputParags, "これは商標ですか", $"「{word}」が出現しています。", VariousItem.Possibility.Low);
                    newItem.Info.Level = AlertInfo.AlertLevel.Warning;
                    newItem.Info.Message = "これは商標では無いことを確認してください";
                    items.Add(newItem);
                }

            });
            return items;

        }

        private List<String> _createList(List<String> list)
        {
            // Listed words are deleted from each entry wherever they occur, not just at the ends.
            var regex = new Regex("商標|称呼|人物|商標");
            var trimmed = list.Select(item => item.Trim()).Select(item => regex.Replace(item, string.Empty));
            // This variant is built from the untrimmed entry and removes every half-width space
            // but leaves other whitespace; for the entry ' AB C ' the two variants are 'AB C' and
            // 'ABC'.
            var unspaced = list.Select(item => item.Replace(" ", String.Empty)).Select(item => regex.Replace(item, string.Empty));

            var output = new List<string>();
            output.AddRange(trimmed);
            output.AddRange(unspaced);

            return output.Distinct().ToList();

        }

        public List<String> CreateTrademarkList(List<TradeMarkDictionary> dictionaries)
        {
            // Only enabled dictionaries are read; every non-blank line of each file becomes one word
            // after trimming and removing duplicates.
            return dictionaries.Where(item => item.IsEnable)
                .SelectMany(item => _GetTrademarkWords(item))
                .Select(item => item.Trim()).Where(item => !String.IsNullOrEmpty(item)).Distinct().ToList();
        }

        /// <summary>
        /// File.ReadAllLines throws when the path is missing or unreadable, which aborts the whole
        /// search.
        /// </summary>
        private IEnumerable<String> _ReadTrademarkFile(string path) => File.ReadAllLines(path);

        private IEnumerable<String> _GetTrademarkWords(TradeMarkDictionary dictionary) => _ReadTrademarkFile(dictionary.Path);

        public List<VariousItem> Search(EvnelorConfig config)
        {
            var list = CreateTrademarkList(config.TypoConfig.TradeMarkDictionaries);
            return Search(list);
        }

        #endregion

        private Regex _UnifiedNotationCheck(string word)
        {
            String hiragana = @"(?<hiragana>[ぁ-ん]+)";
            String katakana = @"(?<katakana>[゠-ヿァ-ン]+)";
            String alphabet = @"(?<Alphabet>[a-zA-Z0-9\uFF10-\uFF19\uFF21-\uFF3A\uFF41-\uFF5A]+)";

            // Both stay empty when the word has none of the three character classes, for example a
            // word of only kanji, leaving the pattern as the escaped word followed by an empty
            // group.
            string tempOut = string.Empty;
            string searchOut = string.Empty;

            // The first class found in the word, checked in the order hiragana, katakana, then
            // half- or full-width letters and digits, alone decides the optional prefix and the
            // repeated suffix, even when the word mixes classes.
            if (new Regex(hiragana).IsMatch(word))
            {
                tempOut = @"(" + hiragana + @")?";
                searchOut = hiragana + "|";
            }
            else if (new Regex(katakana).IsMatch(word))
            {
                tempOut = @"(" + katakana + @")?";
                searchOut = katakana + "|";
            }
            else if (new Regex(alphabet).IsMatch(word))
            {
                tempOut = @"(" + alphabet + @")?";
                searchOut = alphabet + "|";
            }

            // The word is escaped, so regex metacharacters in a dictionary entry are matched as
            // text. Matching ignores case.
            return new Regex(tempOut + Regex.Escape(word) + @"((" + searchOut + @")*)", RegexOptions.IgnoreCase);
        }
    }
}
