/*
 * Gives the share of a text that the English-sentence pattern matches, as a whole-number
 * percentage.
 */
using System.Text.RegularExpressions;

namespace EVNELOR.Data.Descriptions
{
    public static class Parser
    {
        /// <summary>
        /// 英語の文字数÷テキスト全文の文字数を出す
        /// </summary>
        public static int GetEnglishPercentage(string targetText)
        {
            var engChecker = new Regex(ConstText.EngSentence);
            if (engChecker.IsMatch(targetText))
            {
                // Match count times 100 over character count, truncated: 30 matches in 120
                // characters give 25.
                return engChecker.Matches(targetText).Count * 100 / targetText.Length;
            }
            else
            {
                return 0;
            }

        }
    }
}
