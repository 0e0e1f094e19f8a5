/*
 * English-text symbol extractor that collects symbols written in brackets after a name.
 * ExecuteInClaim wraps the claims text in a DescriptionEnglish, flags the inherited symbolNames
 * for claim checking, and calls Execute. Execute runs ExecuteOnce on each paragraph in parallel,
 * merges the results into symbolNames under a lock, and sorts them at the end. ExecuteOnce keeps
 * only matches whose name contains no stop word and whose bracketed captures are non-blank with at
 * least one digit. It adds one SymbolNameEn per captured symbol.
 */
using EVNELOR.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EVNELOR.Extensions;

namespace EVNELOR.Action.PickupSymbol
{
    public class PickupSymbolsEnWithBrackets : PickupSymbolsEn
    {
        /// <summary>
        /// 記号抽出器の構築
        /// </summary>
        public PickupSymbolsEnWithBrackets()
        {
        }

        /// <summary>
        /// 文字列から記号とその定義を抽出する
        /// </summary>
        ///  <param name="textOfAllClaims"> 請求項全文</param>
        ///  <param name="sdPath">SDのパス</param>
        ///  <param name="posPath">POSタガーへのパス</param>
        ///  <param name="dictPath">Open NLPの辞書へのパス</param>
        /// <returns></returns>
        public override SymbolNameList ExecuteInClaim(string textOfAllClaims, string sdPath, string posPath, string dictPath)
        {
            DescriptionEnglish repoDescription =
                new DescriptionEnglish(textOfAllClaims, sdPath, posPath, dictPath);

            // The flag is set on the shared list that Execute fills and returns.
            symbolNames.IsForClaimCheck = true;
            return Execute(repoDescription);
        }

        /// <summary>
        /// 文字列から記号とその定義を抽出する
        /// </summary>
        /// <param name="descrip">パラグラフごとに文を取得できるクラス</param>
        /// <param name="beginParagraphNumber"> 開始パラグラフ</param>
        /// <param name="endParagraphNumber_"> 終了パラグラフ</param>
        /// <returns></returns>
        public override SymbolNameList Execute(
            DescriptionEnglish descrip, int beginParagraphNumber = 0, int endParagraphNumber_ = -1)
        {
            // ExecuteOnce reads FileName and TextNoTag from Description for every result, so it
            // must be assigned before the parallel loop starts.
            Description = descrip;
            SymbolNameList toret = new SymbolNameList();

            // The fresh empty list is returned only for blank text. Otherwise the result is
            // symbolNames.
            if (descrip.Text.Trim() == string.Empty)
            {
                return toret;
            }

            // -1 means "through the last paragraph". Parallel.For treats the end as exclusive, so
            // paragraphs begin through end-1 are processed.
            int endParagraphNumber = endParagraphNumber_ == -1 ? descrip.ParagraphCount : endParagraphNumber_;
            object lockObj = new object();

            // パラグラフごとに抽出と処理をする
            Parallel.For(beginParagraphNumber, endParagraphNumber, (paragraphIndex) =>
            {
                string input = descrip.GetSentence(paragraphIndex);
                // Paragraphs shorter than two characters cannot hold a name and a symbol here and
                // are skipped.
                if (input.Length < 2)
                {
                    return;
                }
                var newList1 = new List<SymbolNameEn>();
                newList1 = ExecuteOnce(input);

                // 記号のリストの更新（排他処理）
                lock (lockObj)
                {
                    // symbolNames is shared by all worker threads, so AddRange is serialized. The
                    // order of additions follows thread scheduling.
                    symbolNames.AddRange(newList1);
                }
            });

            // Sorting once after every thread has finished gives an order that does not depend on
            // which paragraph finished first.
            symbolNames.SortBySymbol();
            return symbolNames;
        }

        private List<SymbolNameEn> ExecuteOnce(string input)
        {
            List<SymbolNameEn> newList = new List<SymbolNameEn>();

            string symbolPattern = StringDecoder.my(-101033083);
            string bracketPattern = StringDecoder.my(-101033140);
            // Group 1 captures the name. Group 2 repeats, so its Captures hold every bracketed
            // symbol of one match, not only the last.
            var regexExtract = new Regex(string.Concat(new string[]
            {
                StringDecoder.my(-101033195), symbolPattern, StringDecoder.my(-101033264),
                StringDecoder.my(-101033255), symbolPattern, StringDecoder.my(-101033342),
                bracketPattern, StringDecoder.my(-101033301), bracketPattern, StringDecoder.my(-101033407),
            }));
            string searchText = string.Concat(StringDecoder.my(-101036224), input);

            // Every SearchPrefixes entry is removed from the search text before matching.
            PickupSymbolsEn.SearchPrefixes.ForEach(prefix => searchText = searchText.Replace(prefix, string.Empty));

            // A name survives the stop-word filter only if RemoveStopWords leaves it unchanged.
            // For example, captures "10" and "12a" pass, while a lone "a" fails the digit test.
            // Each surviving symbol gets its own entry, with the whole match as context.
            regexExtract.Matches(searchText).Cast<Match>()
                .Select(match => Tuple.Create(
                    match.Groups[1].Value,
                    match.Groups[2].Captures.Cast<Capture>().Select(capture => capture.Value),
                    match.Value))
                .Where(triple => triple.Item1.Trim() != string.Empty)
                .Where(triple => RemoveStopWords(triple.Item1) == triple.Item1)
                .Where(triple => triple.Item2.Any())
                .Where(triple => triple.Item2.Any(text => text.Any(char.IsDigit)))
                .Where(triple => triple.Item2.All(text => text.Trim() != string.Empty))
                .ToList()
                .ForEach(triple => triple.Item2.ToList()
                    .ForEach(symbol => newList.Add(new SymbolNameEn(Description.FileName, symbol, Description.TextNoTag, triple.Item3, "記号を参照する記載です"))));

            return newList;
        }

        /// <summary>
        /// 文字列から除外語を取り除く
        /// </summary>
        /// <param name="name">対象の文字列</param>
        /// <returns>除外語を取り除いた文字列</returns>
        internal static string RemoveStopWords(string name)
        {
            string text = name;
            // Each stop word is escaped and bounded by \b, so only whole words are removed. For
            // example, if "the" is a stop word, "the lever" becomes " lever".
            PickupSymbolsEn.StopWords
                .Select(word => @"\b" + Regex.Escape(word) + @"\b")
                .Where(pattern => Regex.IsMatch(text, pattern))
                .ToList()
                .ForEach(pattern => text = Regex.Replace(text, pattern, string.Empty));
            return text;
        }
    }
}
