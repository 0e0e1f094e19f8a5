/*
 * Finds spelling-variant pairs in English descriptions, using the same steps as MixIntegrated's
 * Search. Word runs are extracted from the text, grouped by first character, and compared pair by
 * pair in parallel through CompareWordPair with a 0.8 threshold. Each accepted pair becomes a
 * result that lists the sorted paragraphs where either word occurs. There is no frequency-list
 * marking step here.
 */
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using EVNELOR.Data.Result;
using GALNOTO.Config;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace EVNELOR.Action.Typo
{
    public partial class MixIntegratedEn : SearchBase
    {
        readonly Description cls_Description;

        public MixIntegratedEn(Description descrip)
        {
            this.cls_Description = descrip;
        }

        /// <summary>
        /// Groups run in parallel and add to the list under lockOn, so result order varies. Within
        /// a group every ordered pair is tried, including a word paired with itself.
        /// </summary>
        public List<VariousItem> Search()
        {
            var results = new List<VariousItem>();
            double threshold = 0.8;

            object lockOn = new object();

            List<IGrouping<char, string>> descriptionWords = ExtractRegexWords();
            Parallel.ForEach(descriptionWords, (wordGroup) =>
            {
                wordGroup.ToList().ForEach(main =>
                {
                    wordGroup.ToList().ForEach(sub =>
                    {
                        if (CompareWordPair(ref main, ref sub, threshold))
                        {
                            VariousItem varItem = CreateVariousItem(main, sub);
                            lock (lockOn)
                            {
                                results.Add(varItem);
                            }
                        }
                    });
                });
            });

            return results;
        }

        /// <summary>
        /// Ignores config and delegates to Search().
        /// </summary>
        public List<VariousItem> Search(EvnelorConfig config)
        {
            return Search();
        }
        /// <summary>
        /// The label is main + EQUAL_STRING + sub and the message is that label followed by
        /// MESSAGE2, at Normal possibility with no AlertInfo.
        /// </summary>
        private VariousItem CreateVariousItem( string main, string sub )
        {
            var errorWords = new List<string>() { main, sub };

            List<int> paragraphs = ExtractParagraphNumber(errorWords);

            var pair = main + EQUAL_STRING + sub;
            return new VariousItem(paragraphs, pair, pair + MESSAGE2, VariousItem.Possibility.Normal, null);
        }

        /// <summary>
        /// 単語が出現する段落を抽出し、それら段落の番号を取得します
        /// </summary>
        /// <param name="errorWords">エラーの単語たち</param>
        /// <returns></returns>
        private List<int> ExtractParagraphNumber(List<string> errorWords)
        {
            //文字の一致判定
            SearchWord wordSearch = new SearchWord(cls_Description, SearchWord.SearchType.OR);

            //文字の結果
            HashSet<int> matchedIndexes = new HashSet<int>();
            //全文の文字の検索
            errorWords.ForEach(errorWord =>
            {
                List<int> paragraphNumbers = wordSearch.Execute(errorWord);

                foreach (var paragraphNumber in paragraphNumbers)
                {
                    matchedIndexes.Add(paragraphNumber);
                }
            });

            // The HashSet union drops duplicate paragraphs, and the copy is then sorted ascending;
            // e.g. [4, 2] and [2, 7] give [2, 4, 7].
            int[] resultParagraphNumbers = new int[matchedIndexes.Count];
            matchedIndexes.CopyTo(resultParagraphNumbers);
            Array.Sort(resultParagraphNumbers);

            return new List<int>(resultParagraphNumbers);
        }

        private List<IGrouping<char, string>> ExtractRegexWords()
        {
            var list = new List<IGrouping<char, string>>();
            var text = cls_Description.Text;
            // Runs of characters outside the ASCII control and punctuation ranges form words.
            // Space and tab are not excluded, so one run can span several English words, such as
            // 'hello world'. '__' is kept, while a single '_' splits a run.
            Regex regex = new Regex(@"(?:__|[^\x00-\x07\x0e-\x1f{}=+\%\x21-\x2f\x3a-\x40\x5b-\x60\x7b-\x7f])+");
            // Numeric-only runs such as '42' or '3.14' are dropped, duplicates are removed, and
            // the rest are grouped by first character. The grouping is case-sensitive, so 'Color'
            // and 'color' fall into different groups and are never compared.
            if (regex.IsMatch(text))
            {
                // 数値だけの単語を除外する
                list = regex.Matches(text)
                    .OfType<Match>().Select(m => m.Value)
                    .Where(s => !Regex.IsMatch(s, @"^[+-]?\d*(\.\d*)?$"))
                    .Distinct()
                    .GroupBy(s => s.First()).ToList();
            }

            return list;
        }
    }
}
