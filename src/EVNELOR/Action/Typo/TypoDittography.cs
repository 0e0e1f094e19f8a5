/*
 * Flags suspected repeated-text strings. ExtractDittographyWord scans every paragraph in parallel
 * and, for the first of three patterns that matches, records the matched span. Search then looks
 * up each distinct span with SearchWord and drops paragraphs that contain a parenthesised number.
 * It emits a Warning result for each span that is still found in some paragraph.
 */
using EVNELOR.Data;
using EVNELOR.Data.Result;
using GALNOTO.Config;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace EVNELOR.Action.Typo
{
    public class TypoDittography : SearchBase
    {
        private readonly Description cls_Description;

        private const string MESSAGE_ERROR = "は余分な文字列です";

        public TypoDittography(Description descrip)
        {
            cls_Description = descrip;
        }

        public List<VariousItem> Search()
        {
            List<VariousItem> results = new List<VariousItem>();
            var errorWords = new List<string>();

            //誤記パターンは除外する．
            var regexExcludePatternInNumber = new Regex(
            @"(|\<[/p|/pbr|pbr]+\>)(\(\d+\))"
            );

            errorWords = this.ExtractDittographyWord().ToList();

            object resultLock = new object();
            Parallel.ForEach( errorWords, errorWord =>
            {
                // Each span is searched separately in parallel, and -1 from Start means it was not
                // found.
                SearchWord word = new SearchWord ( cls_Description, SearchWord.SearchType.OR, errorWord );

                if ( word.Start() != -1 )
                {
                    List<int> paraNums      =   word.Execute();

                    // The first group can match an empty string, so any paragraph containing a
                    // parenthesised number such as '(12)' is excluded.
                    paraNums    =   paraNums.Where ( paraNumber => ! regexExcludePatternInNumber.IsMatch ( cls_Description.ParagraphAt ( paraNumber ).Text ) ).ToList();
                    if(paraNums.Any())
                    {
                        VariousItem item = new VariousItem ( paraNums, errorWord, errorWord + MESSAGE_ERROR, VariousItem.Possibility.Normal );
                        item.Info.Message = @":\d+p" + " \"" + errorWord + "\"" + "は余分な文字列です。";

                        item.Info.Level = AlertInfo.AlertLevel.Warning;

                        // Parallel workers add under resultLock, so the order of the results
                        // varies.
                        lock(resultLock)
                        {
                            results.Add(item);
                        }
                    }

                }
            } );

            return results;
        }

        public List<VariousItem> Search(EvnelorConfig config)
        {
            return Search();
        }

        /// <summary>
        /// 字句の繰り返し誤記
        /// </summary>
        /// <returns></returns>
        IEnumerable<string> ExtractDittographyWord()
        {
            //字句の繰り返し（同一文章中に４回以上出現する文字は削除）
            List<string> foundWords = new List<string>();
            var description = cls_Description;

            // 文章スペース含め文章数%4以上存在する回数出現している文字で含んでいる文字
            var periodInParagraph = new Regex(@".+([。|、├|＿|_|\:|\~|=|―|\(|\)]){4,}.+|.+[^\S\r\n].+[^\S\r\n].+[^\S\r\n].+[^\S\r\n].+|.+\-.+\-.+\-.+\-.+");
            // The patterns, in order, are: a run of four or more characters from the listed set,
            // where the '|' inside the class is itself a member; four whitespace characters other
            // than CR/LF separating five non-empty parts; and four hyphens separating five parts.
            // Each of them needs text before and after the match.
            var excludePatterns = new List<Regex>
                {
                    // 文章スペース含め文章数%4以上存在する回数出現している文字で含んでいる文字
                    new Regex(@".+([。|、├|＿|_|\:|\~|=|―|\(|\)]){4,}.+"),
                    // 文章スペース含め文章数%4以上存在する回数出現している文字
                    new Regex(@".+[^\S\r\n].+[^\S\r\n].+[^\S\r\n].+[^\S\r\n].+"),
                    // 文章-含め文章数%4以上存在する回数出現している文字
                    new Regex(@".+\-.+\-.+\-.+\-.+"),
                };

            var doubledWordPattern = new Regex(@"^\d+.[^\s]");

            object resultLock = new object();

            // Paragraphs are scanned by position from 0 to ParagraphCount - 1, and only the first
            // matching pattern contributes for each paragraph.
            Parallel.For(0, description.ParagraphCount, pos =>
            {
                string text = description.ParagraphAt(pos).Text;

                foreach (Regex pattern in excludePatterns)
                {
                    if (pattern.IsMatch(text))
                    {
                        lock (resultLock)
                        {
                            // The pattern starts and ends with a greedy '.+', so the recorded
                            // value runs from the start of the first matching line to its end. For
                            // example, 'a b c d e' is recorded whole.
                            foundWords.Add(pattern.Match(text).Value);
                        }
                        break;
                    }
                }
            });

            // Distinct removes spans found in several paragraphs. The list was built in parallel,
            // so its order varies.
            return foundWords.Distinct();
        }
    }
}
