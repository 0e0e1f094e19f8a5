/*
 * Extracts component terms from a sentence. Execute works on a copy of the input: it rewrites a
 * digit followed by a symbol, deletes fixed strings, and swaps symbol-led occurrences of known
 * words and conjunction phrases for placeholder strings, recording which placeholder stands for
 * which word. regexAllException then yields candidates. Each candidate is passed through the
 * outCorrect and trimCorrect removals, and empty results, excludedPatterns matches, duplicates and
 * bare placeholders are dropped. Finally the remaining placeholders are turned back into their
 * words, so every filter sees placeholders instead of the words.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GALNOTO.EVNELOR.Model.Action.Claim;
using EVNELOR.Extensions;

namespace EVNELOR.Action
{
    public static class PickupElements
    {
        /// <summary>
        /// 構成要素を抽出する正規表現
        /// </summary>
        private static readonly Regex regexAllException = new Regex(StringDecoder.my(-101036576) + ConstRegex.searchException + StringDecoder.my(-101036567));

        /// <summary>
        /// 数字記号に続く記号が出現
        /// </summary>
        private static readonly List<Regex> regexNumberToSymbol = new List<string>
          {
              StringDecoder.my(-101032445) + ConstRegex.Symbol + StringDecoder.my(-101032398),
              StringDecoder.my(-101032445) + ConstRegex.Symbol + StringDecoder.my(-101032413) + ConstRegex.Symbol + StringDecoder.my(-101032484),
          }.ToList().ConvertAll(pattern => new Regex(pattern));

        /// <summary>
        /// 置換して取り除く字句のリスト
        /// </summary>
        static List<string> excludedList = new List<string>()
        {
            StringDecoder.my(-101036586),
            StringDecoder.my(-101036579),
            StringDecoder.my(-101036600),
            StringDecoder.my(-101036553),
            StringDecoder.my(-101038245),
            StringDecoder.my(-101038262),
            StringDecoder.my(-101038221),
            StringDecoder.my(-101038235),
            StringDecoder.my(-101038310),
            StringDecoder.my(-101038335),
            StringDecoder.my(-101038055),
            StringDecoder.my(-101037165),
            StringDecoder.my(-101036751),
            StringDecoder.my(-101036740),
            StringDecoder.my(-101036757),
            StringDecoder.my(-101036833),
            StringDecoder.my(-101038324),
            StringDecoder.my(-101038277),
            StringDecoder.my(-101038298),
            StringDecoder.my(-101038291),
            StringDecoder.my(-101038376),
            StringDecoder.my(-101038393),
            StringDecoder.my(-101038350),
            StringDecoder.my(-101038343),
            StringDecoder.my(-101032463),
        };

        /// <summary>
        /// 前後を補正する正規表現のリスト
        /// </summary>
        private static readonly List<Regex> trimCorrect = new List<string>
        {
            StringDecoder.my(-101032452),
            StringDecoder.my(-101032469),
        }.Select(pattern => new Regex(pattern)).ToList();

        /// <summary>
        /// 補正する正規表現のリスト
        /// </summary>
        private static readonly List<Regex> outCorrect = new List<string>
        {
            StringDecoder.my(-101032554),
            StringDecoder.my(-101032561),
            StringDecoder.my(-101032520),
            StringDecoder.my(-101032539),
            StringDecoder.my(-101032624),
            StringDecoder.my(-101032611),
            StringDecoder.my(-101032626),
            StringDecoder.my(-101032587),
            StringDecoder.my(-101032602),
            StringDecoder.my(-101032595),
            StringDecoder.my(-101032680),
            StringDecoder.my(-101032697),
            StringDecoder.my(-101032654),
            StringDecoder.my(-101032647),
            StringDecoder.my(-101032662),
            StringDecoder.my(-101032745),
            StringDecoder.my(-101032766),
            StringDecoder.my(-101032753),
        }.Select(pattern => new Regex(pattern)).ToList();

        /// <summary>
        /// 構成要素から除外する正規表現のリスト
        /// </summary>
        private static readonly List<Regex> excludedPatterns = new List<string>
        {
            StringDecoder.my(-101032712),
            StringDecoder.my(-101032803),
            StringDecoder.my(-101036693),
            StringDecoder.my(-101032798),
            StringDecoder.my(-101032867),
            StringDecoder.my(-101032836),
            StringDecoder.my(-101038605),
            StringDecoder.my(-101036432) + ConstRegex.Symbol + StringDecoder.my(-101032943),
        }.Select(pattern => new Regex(pattern)).ToList();

        /// <summary>
        /// 構成要素の抽出
        /// </summary>
        /// <param name="input"></param>
        /// <returns>構成要素のリスト</returns>
        public static List<string> Execute(string input)
        {
            // Only this copy is rewritten. The conjunction search below still reads the untouched
            // input.
            string text = input;

            //[0-9０-９]記号の置換
            regexNumberToSymbol.ForEach(regex =>
                {
                    // Match takes only the first occurrence for each regex, so later occurrences
                    // of the same shape are left as they are.
                    var mc = regex.Match(text);
                    if (mc.Success)
                    {
                        // The whole matched value is replaced with a non-digit character from it
                        // followed by "何れかの". For example, a match "1Ａ" becomes "Ａ何れかの".
                        mc.Value.ToCharArray()
                          .Where(ch => "1234567890１２３４５６７８９０".Contains(ch) == false).ToList()
                          .ForEach(ch => text = text.Replace(mc.Value, ch + "何れかの"));
                    }
                });

            //誤動作しそうなものを置換する
            excludedList.ForEach(al => text = text.Replace(al, ""));

            // The placeholder index is the position in this list, so the fixed words come first
            // and the phrases found in the input follow.
            List<string> words = ConstWordList.GetWordListEscaped().ToList();

            //走査対象のリスト
            List<string> old = ExecuteConjunction(input);

            // These phrases are raw match values, and they are concatenated into a regex unescaped
            // during the replacement pass.
            words.AddRange(old);
            // text is rewritten in place through ref. The returned dictionary maps each
            // placeholder used back to its word.
            var regexReplace = ExecuteConjunction(ref text, words);

            // Distinct runs before the placeholder filter. A candidate equal to a placeholder is
            // dropped, and any other candidate has every placeholder inside it restored.
            return regexAllException
                .Matches(text)
                .Cast<Match>()
                .Select(bm => bm.Value)
                .Select(OutMethod)
                .Select(TrimMethod)
                .Where(contained => contained.Length > 0)
                .Where(word => !excludedPatterns.Any(regex => regex.IsMatch(word)))
                .Distinct()
                .Where(word => !regexReplace.ContainsKey(word))
                .Select(result => ExecuteReplaceOutside(result, regexReplace)) //置換文字列を元に戻す
                .ToList();
        }

        /// <summary>
        /// 接続された記号の並びを抽出する
        /// </summary>
        /// <param name="input">探索する文</param>
        /// <returns></returns>
        private static List<string> ExecuteConjunction(string input)
        {
            string prefixPattern = GALNOTO.EVNELOR.Model.Action.Claim.PickupClaimElementsCommon.regex前記;
            string conjunction = StringDecoder.my(-101032930);
            // The pattern is built from the shared regex前記 pattern and a conjunction string. Every
            // match value is returned, or an empty list when nothing matches.
            var regex = new Regex(prefixPattern + StringDecoder.my(-101032947) + conjunction + StringDecoder.my(-101032901));
            return regex.IsMatch(input) ? regex.Matches(input).Cast<Match>().Select(match => match.Value).ToList() : new List<string>();
        }

        /// <summary>
        /// 補正する関数を実行する
        /// </summary>
        /// <param name="text">補正する対象の文字列</param>
        /// <returns>補正した文字列</returns>
        private static string OutMethod(string text) =>
            outCorrect.Aggregate(text, (p, regex) => regex.Replace(p, string.Empty));

        /// <summary>
        /// 記号を置き換えする
        /// </summary>
        /// <param name="input"> 置き換え元の文字列</param>
        /// <param name="words"> 置き換え対象の語</param>
        /// <returns>置き換え要素</returns>
        private static Dictionary<string, string> ExecuteConjunction(ref string input, List<string> words)
        {
            // Each list index gets its placeholder from GetReplacedString(index), so a placeholder
            // identifies a word only through its position.
            ConstWordReplace wordReplace = new ConstWordReplace();
            var replacements = new Dictionary<string, string>();
            for (int index = 0; index < words.Count; index++)
            {
                var word = words[index];
                var replacedString = wordReplace.GetReplacedString(index);
                // A word is replaced only where the Symbol-based pattern precedes it, and the
                // whole match is replaced with the placeholder.
                var regex = new Regex(StringDecoder.my(-101037883) + ConstRegex.Symbol + StringDecoder.my(-101036983) + word);
                // Words with no match are skipped, so their placeholders never appear in text or
                // in the dictionary.
                if (!regex.IsMatch(input)) continue;

                // Later words are tested against text that already holds earlier placeholders.
                input = regex.Replace(input, replacedString);
                replacements.Add(replacedString, word);
            }
            return replacements;
        }

        /// <summary>
        /// 置き換えたものを元に戻す
        /// </summary>
        /// <param name="text">置き換えたもの</param>
        /// <param name="replacements">置き換え要素</param>
        /// <returns>元に戻した文字列</returns>
        private static string ExecuteReplaceOutside(string text, Dictionary<string, string> replacements)
        {
            // Every recorded placeholder is restored by plain string replacement, wherever it
            // occurs in the candidate.
            replacements.Keys.ToList().ForEach(key => text = text.Replace(key, replacements[key]));
            return text;
        }

        /// <summary>
        /// 前後を補正する
        /// </summary>
        /// <param name="text">補正する対象の文字列</param>
        /// <returns>補正した文字列</returns>
        private static string TrimMethod(string text) =>
            trimCorrect.Aggregate(text, (p, regex) => regex.Replace(p, string.Empty));
    }
}
