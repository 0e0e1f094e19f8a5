/*
 * Reports paragraphs with a line that ends without closing punctuation. searchParagraph runs the
 * pattern in multiline mode over the embodiment paragraphs, taken from DescriptionNonPara when
 * IsNonParagraphNumber is set. Search wraps all the hits in a single Normal result.
 */
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using EVNELOR.Data.Result;
using GALNOTO.Config;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Action.Typo
{
    /// <summary>
    /// 文の終わりのシンボルが見当たらないケースを摘出してくれるクラス
    /// </summary>
    public class TypoNoPeried : SearchBase
    {
        #region Sentences
        private readonly Description cls_Description;
        private string item_string = "段落の終わりの符号";
        /// <summary>
        /// Matches a word character followed by optional whitespace at a line end.
        /// </summary>
        private string pattern_noperiod = @"\w\s*$";
        #endregion

        public TypoNoPeried(Description descrip)
        {
            this.cls_Description = descrip;
        }

        public List<VariousItem> Search(EvnelorConfig config)
        {
            return Search();
        }
        public List<VariousItem> Search()
        {
            var items = new List<VariousItem>();
            //検索
            List<int> paragraphNumbers = searchParagraph(this.pattern_noperiod);

            if (paragraphNumbers.Any())
            {
                // The pattern text itself is the result label, and nothing is added when no
                // paragraph matches.
                items.Add(new VariousItem(paragraphNumbers, this.pattern_noperiod, item_string, VariousItem.Possibility.Normal));
            }

            return items;
        }

        /// <summary>
        /// 構文を検索し、検索した段落インデックスを返します
        /// </summary>
        /// <param name="pattern">検索文字列</param>
        /// <returns></returns>
        List<int> searchParagraph(string pattern)
        {
            // Multiline makes '$' match at each line end, so one such line flags the whole
            // paragraph. For example, 'これは例' ends in a word character and matches, while 'これは例。'
            // does not.
            Regex regex = new Regex(pattern, RegexOptions.Multiline);
            var embodiment = this.cls_Description.IsNonParagraphNumber ? this.cls_Description.DescriptionNonPara.Embodiment : this.cls_Description.Embodiment;
            // The results are paragraph Number values, not positions in the list.
            return embodiment.Where(paragraph => regex.IsMatch(paragraph.Text))
                .Select(paragraph => paragraph.Number).ToList();
        }
    }
}
