/*
 * Extracts candidate claim elements from one claim text with MeCab. The constructor masks known
 * non-element expressions as ＿日. Execute then collects special-modifier phrases, swaps them for
 * placeholders, tags the text, and merges and filters the tokens through NodeExtAnalyzer. Finally
 * it restores the placeholders and keeps only distinct surfaces that occur in the original text
 * and contain no mask. The text is given only to the constructor, so each text needs its own
 * instance.
 */
using EVNELOR.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NMeCab;
using GALNOTO.EVNELOR.Model.Action.Claim;

namespace EVNELOR.Action.Claim
{
    public class PickupClaimElements
    {
        private readonly MeCabTagger tagger = MeCabTagger.Create();
        /// <summary>
        /// The original, unmasked text; the final filter keeps only elements found in it.
        /// </summary>
        private string InitalWord = string.Empty;
        /// <summary>
        /// The masked copy made by ReplaceNotRecognizeWords, which is what Execute works on
        /// throughout.
        /// </summary>
        private string NotRecognizeDays = string.Empty;

        private readonly List<Regex> NotRecognizeRegex = new List<Regex>()
        {
            new Regex(@"＿日"),
            new Regex(@"該＿"),
            new Regex(@"上＿所定")
        };

        private readonly List<string> NotRecognizeDay = new List<string>()
        {
            StringLookup.my(-101036586),
            StringLookup.my(-101036579),
            StringLookup.my(-101036600),
            StringLookup.my(-101036553),
            StringLookup.my(-101038245),
            StringLookup.my(-101038262),
            StringLookup.my(-101038221),
            StringLookup.my(-101038210),
            StringLookup.my(-101038235),
            StringLookup.my(-101038310),
            StringLookup.my(-101038335),
            StringLookup.my(-101038055),
            StringLookup.my(-101037165),
            StringLookup.my(-101038324),
            StringLookup.my(-101038277),
            StringLookup.my(-101038298),
            StringLookup.my(-101038291),
            StringLookup.my(-101038376),
            StringLookup.my(-101038393),
            StringLookup.my(-101038350),
            StringLookup.my(-101038343),
            StringLookup.my(-101038076)
        };


        public PickupClaimElements(string input)
        {
            this.InitalWord = input;
            this.NotRecognizeDays = ReplaceNotRecognizeWords(input);
        }


        public List<string> Execute()
        {
            var elements = new List<string>();

            //特殊修飾語群を表す正規表現に一致する文字列を集める
            var notRecognizeElements = PickupClaimElementsCommon.SpecialModifiers
                .Select(x => new System.Text.RegularExpressions.Regex(x))
                .Where(x => x.IsMatch(this.NotRecognizeDays))
                .SelectMany(y => y.Matches(this.NotRecognizeDays).Cast<Match>().Select(z => z.Value).Distinct())
                .ToList();

            // Each modifier match becomes an element as it stands. Its position in this list sets
            // the index passed to ConstWordReplace below.
            elements.AddRange(notRecognizeElements);

            string input = this.NotRecognizeDays;
            var symbolDic = NotRecognizeWords(ref input, elements);//除外対象ワードの一時変数化。これは常に動く
            var results = this.Split(input);

            // Nodes with a null Feature are dropped here because NodeExt splits Feature on commas.
            var nodes = results
                .Where(x => x.Feature != null)
                .Select(x => new NodeExt(x));

            //名詞による結合(数値に対しても有効)
            var compacted1 = NodeExtAnalyzer.Compact名詞(nodes);

            //サ変動詞
            var comactedSahen = NodeExtAnalyzer.Compactサ変動詞(compacted1);

            //前記の記載が含まれているか
            var confirmedContains前記 = NodeExtAnalyzer.Confirm前記(comactedSahen);

            //末尾Check
            var confirmed末尾 = NodeExtAnalyzer.Confirm末尾(confirmedContains前記);

            //先頭Check
            var confirmed先頭 = NodeExtAnalyzer.Confirm先頭(confirmed末尾);

            var marked = NodeExtAnalyzer.Marking(confirmed先頭);
            var deletedGomi = NodeExtAnalyzer.DeleteGomi(marked);
            var is数値 = NodeExtAnalyzer.Check数値(deletedGomi);
            var is一般名詞 = NodeExtAnalyzer.Check一般名詞(is数値);

            // Placeholders inside a surface are turned back into the phrases they stand for before
            // Distinct, so surfaces that match only after restoring collapse into one.
            var surfaces = is数値
                .Where(x => x.Is一般名詞)
                .Where(x => !string.IsNullOrEmpty(x.Surface))
                .Select(x => x.Surface)
                .Select(x => Replace(x, symbolDic))
                .Distinct();

            // The check runs against the unmasked input, so only text found verbatim in the
            // original claim survives.
            return ElementsReplace(surfaces, this.InitalWord).ToList();
        }

        //解析しない文字列。解析後に置換する
        private string ReplaceNotRecognizeWords(string input)
        {
            // Regex masks run before the plain word list. Every hit becomes the same ＿日 marker
            // that ElementsReplace later uses to drop elements.
            NotRecognizeRegex.ForEach(x => input=x.Replace(input,"＿日"));
            NotRecognizeDay.ForEach(x => input = input.Replace(x, "＿日"));
            return input;
        }

        private IEnumerable<string> ElementsReplace(IEnumerable<string> elements, string inputWord)
        {
            return elements
                .Where(x => inputWord.Contains(x))
                .Where(x => !string.IsNullOrEmpty(x))
                .Where(x=>!x.Contains("＿日"));
        }


        private IEnumerable<MeCabNode> Split(string input)
        {
            return TaggerExtension.Split(tagger, input);
        }

        /// <summary>
        /// Restores each placeholder key to the phrase it replaced, in dictionary key order; with
        /// no keys the input comes back unchanged.
        /// </summary>
        private static string Replace(string input, Dictionary<string, string> replaceOriginal)
        {
            replaceOriginal.Keys.ToList().ForEach(key => input = input.Replace(key, replaceOriginal[key]));
            return input;
        }
        /// <summary>
        /// For the i-th word, a match of one character outside the class [^，|^．|^＿], then
        /// ConstRegex.Symbol, then any character but （, then the word, is replaced by placeholder i
        /// from ConstWordReplace. The input is changed in place through ref. Only words that
        /// matched go into the returned map, so an unmatched word keeps its own text.
        /// </summary>
        private static Dictionary<string, string> NotRecognizeWords(ref string input, List<string> notRecognizeWords)
        {
            int i;
            var symbol = new Dictionary<string, string>();
            string notRecognizeWord;
            string replacer;
            Regex reg;
            var wordRep = new ConstWordReplace();
            for (i = 0; i < notRecognizeWords.Count; i++)
            {
                notRecognizeWord = notRecognizeWords[i];
                replacer = wordRep.GetReplacedString(i);
                reg = new Regex(@"([^，|^．|^＿])" + ConstRegex.Symbol + @"[^（]" + notRecognizeWord);
                if (reg.IsMatch(input))
                {
                    input = reg.Replace(input, replacer);
                    symbol.Add(replacer, notRecognizeWord);
                }
            }

            return symbol;
        }
    }
}
