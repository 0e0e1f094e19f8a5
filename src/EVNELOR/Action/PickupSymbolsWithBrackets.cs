/*
 * Specializes PickupSymbols with overrides for claim searching and for the steps that split text
 * into names and symbols. ExecuteInClaim replaces DescriptionData with a Description made from all
 * claim text, marks the inherited SymbolNames list as a claim check and searches paragraph 0 only.
 * SearchSymbols runs PickupSymbolsInParagraph over an inclusive paragraph range in parallel,
 * sharing one lock object and one ReplaceSymbolWords table, then adjusts each entry and sorts the
 * list. The other overrides pull name candidates out of a paragraph, pull names out of lines, and
 * split a pair string into name and symbol.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EVNELOR.Data;
using EVNELOR.Action.PickupSymbol;

namespace EVNELOR.Action
{
    /// <summary>
    /// [][]手法による名称と符号の組みを抽出する
    /// </summary>
    public partial class PickupSymbolsWithBrackets : EVNELOR.Action.PickupSymbols
    {
        /// <summary>
        /// フーゴを使って、主張の文章から名称・符号の組みを段落情報付きで抽出するクラスインスタンスを作る
        /// </summary>
        /// <param name="descrip">フーゴ</param>
        /// <param name="symbolNameFilePath">名称ファイルパス</param>
        /// <param name="notSymbolNameFilePath">名称と判定されない文字列ファイルパス</param>
        /// <param name="enableCheckAllRange">名称と判定される文字列のエラーを検査する</param>
        /// <param name="ignoreSequenceNumber">条文番号の欠番を解消するとき、名称のタプル内にある記号を対応付けしない</param>
        public PickupSymbolsWithBrackets
            (
                EVNELOR.Data.Description descrip,
                string symbolNameFilePath,
                string notSymbolNameFilePath,
                bool enableCheckAllRange,
                bool ignoreSequenceNumber
            )
            : base(descrip, symbolNameFilePath, notSymbolNameFilePath, enableCheckAllRange, ignoreSequenceNumber) { }

        /// <summary>
        /// 全ての主張の文書を探索して、名称の入った段落を見つけ、その中にある名称・記号の関係を探索します
        /// </summary>
        public override SymbolNameList ExecuteInClaim()
        {
            // 主張全文を名称探しのための入力テキストとして励起
            DescriptionData = new EVNELOR.Data.Description(DescriptionData.ClaimStruct.AllClaims, true);

            // 請求項で
            SymbolNames.IsForClaimCheck = true;

            // The end index is inclusive in SearchSymbols, so (0, 0) searches only paragraph 0 of
            // the claim text.
            return SearchSymbols(0, 0);
        }

        internal override SymbolNameList SearchSymbols(int startNumber, int endNumber)
        {
            // nullチェック
            if (DescriptionData.Text.Trim() == string.Empty)
            {
                // Empty text gets a new, empty list, so in that case SymbolNames and its
                // claim-check flag are not what is returned.
                return new SymbolNameList();
            }

            // 記号の置き換え表を用意します
            var word = new ReplaceSymbolWords(DescriptionData);

            // マルチスレッド
            var lockObj = new object();

            // endNumber + 1 makes the range inclusive. Every call receives the same lockObj, so
            // the calls can serialize their writes on it.
            Parallel.For(startNumber, endNumber + 1, paragraphIndex => PickupSymbolsInParagraph(paragraphIndex, word, lockObj));

            // Parallel.For returns only after all paragraphs are done, so this adjustment sees the
            // complete list.
            SymbolNames.SNList.ForEach(AdjustSymbolName);

            // Sorting gives the entries a fixed order, since the parallel calls finish in no set
            // order.
            SymbolNames.SortBySymbol();
            // Returns the inherited SymbolNames instance itself.
            return SymbolNames;
        }

        /// <summary>
        /// 語尾に付いた記号を置き換える
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string RemoveTrailingSymbol(string text)
        {
            string result = text;
            // Matches of a pattern wrapped around ConstRegex.Symbol are replaced with one fixed
            // string; text without a match is returned unchanged.
            Regex symbolRegex = new Regex(StringLookup.my(-101034046) + ConstRegex.Symbol + StringLookup.my(-101028789));
            if (symbolRegex.IsMatch(result))
            {
                result = symbolRegex.Replace(result, StringLookup.my(-101037941));
            }
            return result;
        }

        /// <summary>
        /// 段落の文章から名称の候補を取り出す
        /// </summary>
        /// <param name="text">段落の文章</param>
        /// <returns>名称の候補</returns>
        internal override List<string> ExtractSymbolCandidates(string text)
        {
            var candidates = new List<string>();

            // 除外検索の文字列を囲む
            string exceptionGroup = StringLookup.my(-101036576) + EVNELOR.Data.ConstRegex2.searchException + StringLookup.my(-101037980);
            // Group 1 of this pattern is the name and group 2 is the text that follows it; the
            // exception group is inserted both before and after the symbol part.
            Regex nameSymbolRegex = new Regex(
                StringLookup.my(-101036821) + exceptionGroup
                + StringLookup.my(-101035004) + EVNELOR.Data.ConstRegex2.Symbol
                + StringLookup.my(-101034996) + exceptionGroup
                + StringLookup.my(-101034949) + EVNELOR.Data.ConstRegex2.searchException
                + StringLookup.my(-101033593));
            Regex noSymbolFlagRegex = new Regex(ConstRegex.NoSymbolFlagInSearchException);
            // The End pattern strips a trailing ending from each name, and the unit pattern
            // rejects names that end in a unit.
            Regex endRegex = new Regex(ConstRegex.End + StringLookup.my(-101034970));
            Regex unitRegex = new Regex(ConstRegex.unitKanji + StringLookup.my(-101034970));

            // Matches are taken in text order and do not overlap.
            MatchCollection matches = nameSymbolRegex.Matches(text);
            for (int index = 0; index < matches.Count; index++)
            {
                string name = matches[index].Groups[1].Value;
                string following = matches[index].Groups[2].Value;

                // 記号の目印がない場合は飛ばす
                if (noSymbolFlagRegex.IsMatch(following)) { continue; }

                // 語尾を取り除く
                name = endRegex.Replace(name, string.Empty);

                // 単位で終わる名称は加えない
                if (!unitRegex.IsMatch(name))
                {
                    // There is no duplicate check, so a name found twice is added twice.
                    candidates.Add(name);
                }
            }

            return candidates;
        }

        /// <summary>
        /// 行の集まりから名称を取り出す
        /// </summary>
        /// <param name="lines">行の集まり</param>
        /// <returns>名称のリスト</returns>
        internal override List<string> ExtractNamesFromLines(IEnumerable<string> lines)
        {
            var names = new List<string>();
            // Only lines that match this name-symbol pattern and contain no number followed by a
            // unit are used.
            Regex nameSymbolRegex = new Regex(EVNELOR.Data.ConstRegex2.Name + StringLookup.my(-101034996) + EVNELOR.Data.ConstRegex2.Symbol + StringLookup.my(-101034996));
            Regex startRegex = new Regex(StringLookup.my(-101036432) + ConstRegex.Start);
            Regex numberUnitRegex = new Regex(ConstRegex.Number + ConstRegex.unitKanji);
            Regex nameRegex = new Regex(StringLookup.my(-101034962) + EVNELOR.Data.ConstRegex2.Name + EVNELOR.Data.ConstRegex2.Symbol + StringLookup.my(-101035051) + EVNELOR.Data.ConstRegex2.Name + StringLookup.my(-101035071));

            foreach (string line in lines)
            {
                // 名称と記号の組みがあり、数値と単位が含まれない行だけ扱う
                if (!nameSymbolRegex.IsMatch(line) || numberUnitRegex.IsMatch(line)) { continue; }

                // If nameRegex does not match, Groups[1].Value is an empty string, which then
                // passes through the trimming steps below.
                string name = nameRegex.Match(line).Groups[1].Value;
                name = startRegex.Replace(name, string.Empty);
                // Full-width and ideographic commas are removed from both ends of the name.
                name = name.TrimEnd('、', '，').TrimStart('、', '，');

                // This exclusion pattern is rebuilt for each line.
                Regex excludedRegex = new Regex(StringLookup.my(-101028748));
                if (excludedRegex.IsMatch(name)) { continue; }

                // 括弧の開きと閉じが揃っている名称だけを加える
                bool hasOpen = name.Contains(StringLookup.my(-101036821)) || name.Contains(StringLookup.my(-101033795));
                bool hasClose = name.Contains(StringLookup.my(-101036983)) || name.Contains(StringLookup.my(-101033814));
                // Only the presence of an opening bracket and of a closing bracket is compared,
                // not their counts. A name with both or with neither is kept; a name with only one
                // side is dropped.
                if (hasOpen == hasClose)
                {
                    names.Add(name);
                }
            }

            return names;
        }

        /// <summary>
        /// 文字列を名称と記号に分ける
        /// </summary>
        /// <param name="text">名称と記号の組みの文字列</param>
        /// <returns>名称、記号の順のリスト</returns>
        internal override List<string> SplitNameAndSymbol(string text)
        {
            // The pattern with named groups is tried first, and its symbol and name groups are
            // read by name.
            Regex namedRegex = new Regex(StringLookup.my(-101028851));
            if (namedRegex.IsMatch(text))
            {
                Match namedMatch = namedRegex.Match(text);
                string symbol = namedMatch.Groups[StringLookup.my(-101032978)].Value;
                string name = namedMatch.Groups[StringLookup.my(-101028866)].Value;
                // Name first, then symbol, the same order as the fallback below.
                return new List<string>() { name, symbol };
            }

            Regex nameSymbolRegex = new Regex(StringLookup.my(-101033856) + EVNELOR.Data.ConstRegex2.Name + StringLookup.my(-101033842) + EVNELOR.Data.ConstRegex2.Symbol + StringLookup.my(-101033801));
            Match match = nameSymbolRegex.Match(text);
            // If neither pattern matches, both entries are empty strings, so the list always has
            // exactly two entries.
            return new List<string>() { match.Groups[1].Value, match.Groups[2].Value };
        }
    }
}
