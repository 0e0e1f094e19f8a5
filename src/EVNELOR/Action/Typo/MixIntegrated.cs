/*
 * Finds Japanese spelling-variant pairs in two ways. Mark compares every pair of words in a
 * frequency list and raises ErrorPossibility to Normal on both words of a close pair. Search pulls
 * word runs out of the description text with ExtractRegexWords and compares word pairs within each
 * first-character group in parallel. For each pair that CompareWordPair accepts, it builds a
 * result whose paragraph list comes from ExtractParagraphNumber. The Description given to the
 * constructor is the state all of these share.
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
    /// <summary>
    /// 日本語の表記ゆれを摘出するクラス
    /// </summary>
    public partial class MixIntegrated : SearchBase
    {
        readonly Description cls_Description;

        public MixIntegrated(Description descrip)
        {
            this.cls_Description = descrip;
        }

        /// <summary>
        /// Takes the list out of the wrapper, marks it, and assigns it back, so the wrapper's list
        /// field holds the marked list afterwards.
        /// </summary>
        public void Mark(ref WordFrequencyList wordList)
        {
            List<WordFrequency> list = wordList.list;
            Mark(ref list);
            wordList.list = list;
        }

        /// <summary>
        /// Each unordered pair (i, j) with i &lt; j is checked once, so n words cost n(n-1)/2
        /// comparisons. Marks are only raised to Normal and never cleared here, so marks set
        /// earlier survive.
        /// </summary>
        public void Mark(ref List<WordFrequency> words)
        {
            int i, j, cnt;
            string main, sub;
            var func = new SpellCheck.JaroWinklerDistance();
            // A pair must score at least 0.89 from GetDistance to count as a variant.
            double threthould = 0.89;

            cnt = words.Count;
            for (i = 0; i < cnt; i++)
            {
                for (j = i + 1; j < cnt; j++)
                {
                    // main is the longer text, and on equal length words[j] becomes main. Texts
                    // must be non-empty because sub[0] is read without a check.
                    if (words[i].Text.Length > words[j].Text.Length)
                    {
                        sub = words[j].Text;
                        main = words[i].Text;
                    }
                    else
                    {
                        main = words[j].Text;
                        sub = words[i].Text;
                    }

                    //最初の一文字が同じ、かつ
                    //文字数の差が２文字以下、かつ
                    //mainにsubが含まれていない、かつ
                    //mainとsubの類似度がthrethould以上の場合は候補とする
                    if (sub[0].Equals(main[0]) && (main.Length - sub.Length) <= 2 && !main.Contains(sub) && func.GetDistance(main, sub) >= threthould)
                    {
                        // Example: 'colour' and 'color' share the first letter, differ by one
                        // character and neither contains the other, so they are marked if the
                        // score reaches 0.89. 'color' and 'colors' are skipped because 'colors'
                        // contains 'color'.
                        words[i].ErrorPossibility = WordFrequency.Possibility.Normal;
                        words[j].ErrorPossibility = WordFrequency.Possibility.Normal;
                    }
                }
            }
        }

        /// <summary>
        /// The config is ignored; this overload only satisfies the shared Search(EvnelorConfig) shape.
        /// </summary>
        public List<VariousItem> Search(EvnelorConfig config)
        {
            return Search();
        }

        /// <summary>
        /// Groups run in parallel and add to the list under lockOn, so the order of the results
        /// varies from run to run.
        /// </summary>
        public List<VariousItem> Search()
        {
            List<VariousItem> results = new List<VariousItem>();
            // Passed to CompareWordPair as the acceptance threshold for a pair.
            double threshold = 0.8;

            object lockOn = new object();

            List<IGrouping<char, string>> descriptionWords = ExtractRegexWords();
            Parallel.ForEach(descriptionWords, (wordGroup) =>
            {
                // Every ordered pair inside a group is tried, including a word paired with itself
                // and both (a, b) and (b, a); nothing in these loops skips those cases.
                wordGroup.ToList().ForEach(main =>
                {
                    wordGroup.ToList().ForEach(sub =>
                    {
                        if (CompareWordPair(ref main, ref sub, threshold))
                        {
                            VariousItem varItem = CreateVariousItem(main, sub);
                            // List<T> is not safe for concurrent Add, so adds coming from parallel
                            // groups are serialized.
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
        /// The paragraphs are those where either word appears. The label is main, EQUAL_STRING and
        /// sub joined, and the message appends MESSAGE2 to that label.
        /// </summary>
        private VariousItem CreateVariousItem(string main, string sub)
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

            // The set merges paragraphs where both words appear, and sorting gives ascending
            // order; e.g. hits [3, 1] and [1, 5] become [1, 3, 5].
            int[] resultParagraphNumbers = new int[matchedIndexes.Count];
            matchedIndexes.CopyTo(resultParagraphNumbers);
            Array.Sort(resultParagraphNumbers);

            return new List<int>(resultParagraphNumbers);
        }

        private List<IGrouping<char, string>> ExtractRegexWords()
        {
            var list = new List<IGrouping<char, string>>();
            var text = cls_Description.Text;
            // A word is a maximal run of characters outside the excluded ASCII control and
            // punctuation ranges. Space, tab and line-break characters are not excluded and stay
            // inside a run. A single '_' breaks a run, while '__' is kept.
            Regex regex = new Regex(@"(?:__|[^\x00-\x07\x0e-\x1f{}=+\%\x21-\x2f\x3a-\x40\x5b-\x60\x7b-\x7f])+");
            // With no match an empty list is returned and Search does no work. Otherwise
            // numeric-only runs such as '123' or '-4.5' are dropped and duplicates removed before
            // grouping by first character, so each word is compared only with words that start
            // with the same character.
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
