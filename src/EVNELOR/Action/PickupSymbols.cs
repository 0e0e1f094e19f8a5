/*
 * Collects pairs of a name and its symbol from a Description's text into a SymbolNameList, along
 * with the paragraph indexes where each pair appears. Construction stores the Description, file
 * paths and flags. It builds the static word lists once per process from a fixed word list plus a
 * noun file, and loads excluded names for each instance. An Execute* method picks a paragraph
 * range or swaps in claims or abstract text. SearchSymbols then passes every line of every
 * paragraph, in parallel, through ExtractSymbolCandidates, ExtractNamesFromLines and
 * FilterSymbolNames, and splits each surviving string into a name and a symbol. The Expand*
 * methods rewrite range and list notations into entries joined by |. ReplaceSymbolsWithWords and
 * RestoreOriginalWords swap symbol-plus-word runs out through a WordReplace and back again.
 */
using EVNELOR.Action.PickupSymbol;
using EVNELOR.Data;
using EVNELOR.Extensions;
using GALNOTO.EVNELOR.Model.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
namespace EVNELOR.Action
{
    public class PickupSymbols
    {
        #region インスタンス参照用フィールド群
        /// <summary>
        /// The text being searched. ExecuteInClaim and ExecuteInAbstract replace it with a new
        /// Description, so after either call every later Execute* on this instance works on that
        /// replacement text.
        /// </summary>
        internal Description DescriptionData;
        /// <summary>
        /// class変数の名詞リスト群
        /// </summary>
        internal static List<string> SharedWordList;
        /// <summary>
        /// SymbolWords holds the shared entries that match ConstRegex.Symbol, and NonSymbolWords
        /// holds the rest. Both are normalized with NormalizeForLuceneTxtFile and keep
        /// SharedWordList's order through AsOrdered. All three fields are static, so every instance
        /// in the process sees the same lists until NullifyWordList clears them.
        /// </summary>
        internal static List<string> SymbolWords;
        internal static List<string> NonSymbolWords;
        /// <summary>
        /// When true, Execute starts at paragraph 0 instead of at the first embodiment paragraph.
        /// </summary>
        private bool enableCheckAllRange;
        private bool ignoreSequenceNumber;
        /// <summary>
        /// Result store shared by every SearchSymbols call on this instance. It is never reset, so
        /// a second Execute* call adds to the entries of the first and returns the same object.
        /// </summary>
        internal SymbolNameList SymbolNames = new SymbolNameList();
        /// <summary>
        /// Lines from the not-symbol-name file that contain both [ and ]. It is filled in each
        /// instance's Initialize, whether or not the shared word lists are rebuilt at that point.
        /// </summary>
        internal List<string> ExcludedNames = new List<string>();
        #endregion
        #region 使用パス
        /// <summary>
        /// 記号名列挙に使用する名詞のMecab形態素解析結果ファイルのパス
        /// </summary>
        private string symbolNameFilePath = string.Empty;
        /// <summary>
        /// 記号名列挙対象外になる名詞のファイルのパス
        /// </summary>
        private string notSymbolNameFilePath = string.Empty;
        #endregion
        #region Constructor
        /// <summary>
        /// Builds a Description from the raw text and the three model paths, then hands it to the
        /// same Initialize the other constructor uses.
        /// </summary>
        public PickupSymbols(string text, string sdModelPath, string posModelPath, string tagDictPath, string symbolNameFilePath, string notSymbolNameFilePath, bool enableCheckAllRange, bool ignoreSequenceNumber)
        {
            var descrip = new Description(text, sdModelPath, posModelPath, tagDictPath);
            this.Initialize(descrip, symbolNameFilePath, notSymbolNameFilePath, enableCheckAllRange, ignoreSequenceNumber);
        }
        /// <summary>
        /// Uses an already built Description as it is, so this instance and the caller share that
        /// object until an Execute* method replaces it.
        /// </summary>
        public PickupSymbols(Description descrip, string symbolNameFilePath, string notSymbolNameFilePath, bool enableCheckAllRange, bool ignoreSequenceNumber)
        {
            this.Initialize(descrip, symbolNameFilePath, notSymbolNameFilePath, enableCheckAllRange, ignoreSequenceNumber);
        }
        #endregion
        #region Fields
        /// <summary>
        /// 括弧＋記号文字列で構成されている名称を探し出すための正規表現
        /// </summary>
        static readonly string BracketNamePattern = "【(.+?)】(.+)";
        /// <summary>
        /// 記号の直前に表れる可能性がある名詞の正規表現
        /// </summary>
        static readonly string NameSymbolPattern = @"(" + ConstRegex.Name + ")" + @"(" + ConstRegex.Symbol + ")";
        /// <summary>
        /// 展開した記号名称の区切り
        /// </summary>
        private const string OR = "|";
        #endregion
        #region Private_Method_Definitions
        #region 記号名ファイルパスへのAccessor
        /// <summary>
        /// Initialize is the only caller of these setters, so the paths and both flags stay fixed
        /// for the life of the instance.
        /// </summary>
        private string GetSymbolNameFilePath()
        {
            return symbolNameFilePath;
        }
        private void SetSymbolNameFilePath(string value)
        {
            symbolNameFilePath = value;
        }
        private string GetNotSymbolNameFilePath()
        {
            return notSymbolNameFilePath;
        }
        private void SetNotSymbolNameFilePath(string value)
        {
            notSymbolNameFilePath = value;
        }
        #endregion
        #region 全範囲を探索するかのflagへのAccessor
        private bool IsEnableCheckAllRange() => enableCheckAllRange;
        private void SetEnableCheckAllRange(bool value) => enableCheckAllRange = value;
        #endregion
        #region 連番を無視するかのflagへのAccessor
        private bool IsIgnoreSequenceNumber() => ignoreSequenceNumber;
        private void SetIgnoreSequenceNumber(bool value) => ignoreSequenceNumber = value;
        #endregion
        #region 文章への処理
        /// <summary>
        /// 記号名ファイルを元にclass変数の名詞リスト群を作成します。
        /// </summary>
        void Initialize(Description descrip, string symbolNameFilePath, string notSymbolNameFilePath, bool enableCheckAllRange, bool ignoreSequenceNumber)
        {
            this.DescriptionData = descrip;
            this.SetSymbolNameFilePath(symbolNameFilePath);
            this.SetNotSymbolNameFilePath(notSymbolNameFilePath);
            this.SetEnableCheckAllRange(enableCheckAllRange);
            this.SetIgnoreSequenceNumber(ignoreSequenceNumber);
            //除外対象ファイルは常に中を更新する
            if (SharedWordList == null)
            {
                // The lists are built only when null, so the first instance's symbol name file
                // decides them. Later instances with a different path reuse the existing lists
                // until NullifyWordList is called. The fixed list comes first and the file's words
                // follow it.
                SharedWordList = ConstWordList.GetWordList().ToList();
                SharedWordList.AddRange(this.LoadSymbolNameWords());
                // One regex classifies every word, so each shared word lands in exactly one of
                // SymbolWords and NonSymbolWords.
                var SymbolPattern = new Regex(ConstRegex.Symbol);
                //記号パターンを含むもの
                SymbolWords = SharedWordList.AsParallel().AsOrdered().Where(_ => SymbolPattern.IsMatch(_)).Select(_ => EVNELOR.Extensions.StringExtensions.NormalizeForLuceneTxtFile(_)).ToList();
                //記号パターンは除く
                NonSymbolWords = SharedWordList.AsParallel().AsOrdered().Where(_ => !SymbolPattern.IsMatch(_)).Select(_ => EVNELOR.Extensions.StringExtensions.NormalizeForLuceneTxtFile(_)).ToList();
            }
            // Unlike the block above, this runs on every construction and appends, so each
            // instance's own file decides its ExcludedNames.
            ExcludedNames.AddRange(this.LoadNonSymbolNames());
        }
        /// <summary>
        /// Clears the three static lists so the next constructor rebuilds them from its own symbol
        /// name file. Until then any code reading these fields sees null.
        /// </summary>
        public static void NullifyWordList()
        {
            SharedWordList = null;
            SymbolWords = null;
            NonSymbolWords = null;
        }
        #endregion
        #region 名詞ファイルへの処理
        /// <summary>
        /// 集計対象とする名詞の取得
        /// </summary>
        /// <returns>mecabによる解析の名詞部分を記載した行のリスト</returns>
        private IEnumerable<string> LoadSymbolNameWords()
        {
            // A missing file adds no words instead of throwing.
            if (File.Exists(GetSymbolNameFilePath()) == false)
            {
                return new List<string>();
            }
            // Only lines holding both an ASCII [ and ] survive, and lines that start with either
            // bracket are dropped. The Contains checks come first, so an empty line is rejected
            // before Substring(0, 1) could throw on it.
            var NameList = File.ReadAllLines(GetSymbolNameFilePath()).Where(_ => _.Contains("[") == true)
                                                    .Where(_ => _.Contains("]") == true)
                                                    .Where(_ => _.Substring(0, 1) != "]")
                                                    .Where(_ => _.Substring(0, 1) != "[");
            List<string> FileLines = new List<string>();
            NameList.ToList().ForEach(_ =>
            {
                var nameSearchRegex = new Regex(BracketNamePattern);
                // For a line in 【…】 form, the text after the first closing bracket is taken. For
                // example, "【符号】ローラ１２[名詞]" gives "ローラ１２[名詞]", because the lazy first group stops
                // at the first 】 and the second group runs to the end of the line.
                if (nameSearchRegex.IsMatch(_) == true)
                {
                    //括弧の後ろからが名称である
                    var kakkoAfterString = nameSearchRegex.Match(_).Groups[2].Value;
                    FileLines.Add(kakkoAfterString);
                }
                else
                {
                    // Otherwise the text before the first [, cut again at any ], is the head. For
                    // example, "この+連体詞+ローラ[名詞]" gives "この+連体詞+ローラ", and removing the marker adds
                    // "このローラ". The head is added only when it carries that marker.
                    var premodifierNames = _.Split('[')[0].Split(']')[0];
                    if (premodifierNames.Contains("+連体詞+") == true)
                    {
                        premodifierNames = premodifierNames.Replace("+連体詞+", "");
                        FileLines.Add(premodifierNames);
                    }
                    // Separately from the marker check, the whole line is scanned for
                    // name-plus-symbol runs, and each run found is added as well.
                    var moduleNames = this.ExtractSymbolCandidates(_);
                    moduleNames.ForEach(__ =>
                    {
                        FileLines.Add(__);
                    });
                }
            });
            List<string> Words = new List<string>();
            FileLines.ForEach(_ =>
            {
                // Each collected string contributes only the name part, group 1, of its first
                // NameSymbolPattern match, after normalization. Strings without such a match
                // contribute nothing.
                var nameSearchRegex = new Regex(NameSymbolPattern);
                if (nameSearchRegex.IsMatch(_) == true)
                {
                    var normalized = EVNELOR.Extensions.StringExtensions.NormalizeForLuceneTxtFile(nameSearchRegex.Match(_).Groups[1].Value);
                    Words.Add(normalized);
                }
            });
            //重複削除
            Words = Words.Distinct().ToList();
            // Duplicates are removed first, then longer names are placed before shorter ones.
            // OrderByDescending is a stable sort, so names of equal length keep the order in which
            // they were first seen.
            Words = Words.OrderByDescending(_ => _.Length).ToList();
            return Words;
        }
        /// <summary>
        /// 被集計外とする名詞の取得
        /// </summary>
        /// <returns>NonSymbolNameFilePathの行のうち[]を含む行のリスト</returns>
        private IEnumerable<string> LoadNonSymbolNames()
        {
            if (File.Exists(GetNotSymbolNameFilePath()) == false)
            {
                return new List<string>();
            }
            // File.ReadAllLines reads the file here, but the filtering is lazy and runs when
            // Initialize enumerates the result through AddRange. Matching lines are returned
            // whole, with no extraction.
            return File.ReadAllLines(GetNotSymbolNameFilePath()).Where(_ => _.Contains("[") == true)
                                            .Where(_ => _.Contains("]") == true);
        }
        #endregion
        #region 既存記号を利用した記号名の取得
        /// <summary>
        /// 既存の記号を利用した記号名を取得します。
        /// </summary>
        /// <returns>既存の記号を利用した記号名</returns>
        public virtual SymbolNameList ExecuteInClaim()
        {
            //請求項からの記号名列挙ではreplaceを行い、前後もcheckしない。
            string newTargetText = this.RemoveClaimMarkers(this.DescriptionData.ClaimStruct.AllClaims);
            // The claims text, with the markers removed, becomes a new Description that replaces
            // the current one for this instance. The search below covers only paragraph index 0 of
            // it.
            this.DescriptionData = new Description(newTargetText, true);
            // The flag lives on the shared SymbolNames, so it stays set for any later search on
            // this same instance.
            this.SymbolNames.IsForClaimCheck = true; //請求項用個別処理を行う
            return SearchSymbols(0, 0);
        }
        /// <summary>
        /// 既存の記号を利用した記号名を取得します。
        /// </summary>
        /// <returns>既存の記号を利用した記号名</returns>
        public SymbolNameList ExecuteInBackground()
        {
            // Uses the Description's own background range. Both ends are inclusive, as
            // SearchSymbols treats endNumber.
            return SearchSymbols(this.DescriptionData.BeginBackground, this.DescriptionData.EndBackground);
        }
        public SymbolNameList ExecuteInAbstract()
        {
            // Like ExecuteInClaim, this replaces DescriptionData, here with the abstract after the
            // same marker removal, and searches paragraph 0 only. Unlike ExecuteInClaim, it leaves
            // IsForClaimCheck as it is.
            this.DescriptionData = new Description(this.RemoveClaimMarkers(this.DescriptionData.Abstract), true);
            return SearchSymbols(0, 0);
        }
        private string RemoveClaimMarkers(string newTargetText)
        {
            // Plain literal replacements applied in the order written. Each one removes every
            // occurrence of its string from the result of the previous one.
            return newTargetText.Replace("【請求項", "").Replace("】", "").Replace("【００２人】", "").Replace("【００２８】", "");
        }
        /// <summary>
        /// 既存の記号を利用した記号名を取得します。
        /// </summary>
        /// <returns>既存の記号を利用した記号名</returns>
        public SymbolNameList Execute()
        {
            // With the all-range flag, the start drops to 0 while the end stays at
            // FindEndEmbodiment's result, so the search covers everything from the first paragraph
            // up to the end of the embodiment.
            int beginPN = this.DescriptionData.GetBeginEmbodimentParaNumber();
            if (this.IsEnableCheckAllRange() == true)
            {
                beginPN = 0;
            }
            return SearchSymbols(beginPN, this.DescriptionData.FindEndEmbodiment());
        }
        /// <summary>
        /// 既存の記号を利用した記号名を取得します。
        /// </summary>
        /// <returns>既存の記号を利用した記号名</returns>
        internal virtual SymbolNameList SearchSymbols(int startNumber, int endNumber)
        {
            // Blank or whitespace-only text returns a fresh empty list, not SymbolNames, and
            // leaves SymbolNames untouched.
            if (this.DescriptionData.Text.Trim() == string.Empty)
            {
                return new SymbolNameList();
            }
            ReplaceSymbolWords replaceSymbol = new ReplaceSymbolWords(this.DescriptionData);
            // The lock object is local to this call, so it only serializes the parallel iterations
            // started here.
            object _lock = new object();
            // Parallel.For excludes its upper bound, so endNumber + 1 includes endNumber itself.
            // For example, (0, 0) searches paragraph 0 alone, and a start above the end runs
            // nothing. Iterations run concurrently in no fixed order.
            Parallel.For(startNumber, endNumber + 1, i =>
            {
                // The lines of paragraph i.
                var paragraphs = this.DescriptionData.GetParagraph(i).Split('\n').ToList();
                if (paragraphs == null) return;
                // Each line passes through three steps in order. ExtractSymbolCandidates finds
                // name-plus-symbol runs. ExtractNamesFromLines keeps the first name-symbol part of
                // each run. FilterSymbolNames then drops number-led, unit-ended and excluded
                // entries.
                paragraphs.ForEach(paragraph =>
                {
                    //リストを元々組んでいたフォーマットで作成
                    List<string> wordsInSection = this.ExtractSymbolCandidates(paragraph);
                    wordsInSection = this.ExtractNamesFromLines(wordsInSection);
                    wordsInSection = this.FilterSymbolNames(wordsInSection);
                    wordsInSection.ForEach(words =>
                    {
                        // Every iteration shares SymbolNames, so each Add, and the
                        // CreateSymbolName call feeding it, runs inside the lock.
                        lock (_lock)
                        {
                            // The name and its sign are stored once, with every paragraph index
                            // they appear in.
                            if (this.DescriptionData.IsNonParagraphNumber == true)
                            {
                                this.SymbolNames.Add(this.CreateSymbolName(words), i);
                            }
                            else
                            {
                                this.SymbolNames.Add(this.CreateSymbolName(words), i);
                            }
                        }
                    });
                });
            });
            // Runs only after all parallel iterations finish. A leading symbol and the spaces
            // after it are stripped from each Name, then the list is sorted by symbol.
            this.SymbolNames.SNList.ForEach(_ => _.SetSymbolName(this.TrimLeadingSymbolSpace(_.Name), _.SymbolRaw));
            this.SymbolNames.SortBySymbol();
            // When IsNonParagraphNumber is true, a trailing １０ or ｔ０/ｔ1 on the name becomes 添字.
            // Otherwise only surrounding whitespace is trimmed.
            if (this.DescriptionData.IsNonParagraphNumber == true)
            {
                this.SymbolNames.SNList.ForEach(_ => _.SetSymbolName(this.ReplaceLeadingSymbol(_.Name), _.SymbolRaw));
            }
            else
            {
                this.SymbolNames.SNList.ForEach(_ => _.SetSymbolName(_.Name.Trim(), _.SymbolRaw));
            }
            // Returns the instance's own list, so callers hold a live reference that later
            // searches on this instance keep extending.
            return SymbolNames;
        }
        internal string ReplaceLeadingSymbol(string pickUpTarget)
        {
            // The regex is anchored at the end. For example, "部材ｔ０" matches "ｔ０" and returns
            // "部材添字", while "部材ｔ２" comes back unchanged. string.Replace swaps every occurrence of
            // the matched text, not only the final one.
            Regex subCharandSup = new Regex(@"(１０|ｔ[０1])$");
            System.Text.RegularExpressions.Match mc = subCharandSup.Match(pickUpTarget);
            if (mc.Success == true)
            {
                return pickUpTarget.Replace(mc.Groups[1].Value, "添字");
            }
            else
            {
                return pickUpTarget;
            }
        }
        #region 記号を含む単語を記号を含んだまま抽出した単語配列により記号を含まない単語配列へ置換
        /// <summary>
        /// 記号を含む単語を記号を含んだまま抽出した単語配列により記号を含まない単語配列へ置換を行う。
        /// </summary>
        /// <param name="inputStr">対象文字列</param>
        /// <param name="symbolWordLists">記号を含んだままの単語配列</param>
        /// <param name="wordReplace">置換情報</param>
        /// <returns>置換後の文字列</returns>
        internal string ReplaceSymbolsWithWords(string inputStr, List<string> symbolWordLists, ref WordReplace wordReplace)
        {
            string outputStr = inputStr;
            foreach (var symbolWordList in symbolWordLists)
            {
                //言葉ごとに正規表現を作成し総あたりで探索・置換
                Regex wordsSearchRegex = new Regex(@"(" + ConstRegex.Symbol + @")(" + symbolWordList + @")");
                if (wordsSearchRegex.IsMatch(outputStr) == true)
                {
                    // GetReplacedString is called only for entries that actually occur in the
                    // current text.
                    string word = wordReplace.GetReplacedString(symbolWordList);
                    outputStr = wordsSearchRegex.Replace(outputStr, word);
                }
            }
            return outputStr;
        }
        internal string RestoreOriginalWords(string inputStr, ref WordReplace wordReplace)
        {
            string outputStr = inputStr;
            // Reverses the swap with plain string replacement, not regex, for each replaced string
            // wordReplace reports, in the order it reports them.
            var replacedWords = wordReplace.GetReplacedStrings();
            foreach (var replacedWord in replacedWords)
            {
                if (outputStr.Contains(replacedWord))
                {
                    outputStr = outputStr.Replace(replacedWord, wordReplace.GetOriginalWord(replacedWord));
                }
            }
            return outputStr;
        }
        #endregion
        #region 構造記号とその直後の文字列の間のスペース処理
        /// <summary>
        /// 構造記号と後続文字列の間のスペース処理を行います。
        /// </summary>
        /// <param name="inputStr">対象文字列</param>
        /// <returns></returns>
        private string TrimLeadingSymbolSpace(string inputStr)
        {
            string outputStr = inputStr;
            // The whole match is removed, the leading symbol as well as the whitespace after it. A
            // string without a leading symbol comes back unchanged.
            var spaceSearchRegex = new Regex(@"(^" + ConstRegex.Symbol + @")\s*");
            //先頭に記号があり空白がある場合には置換を行う
            if (spaceSearchRegex.IsMatch(outputStr) == true)
            {
                outputStr = spaceSearchRegex.Replace(outputStr, "");
            }
            return outputStr;
        }
        #endregion
        #region 複数範囲の記号処理
        /// <summary>
        /// 記号名称リストの複数範囲の記号を検索、展開を行います。
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal string ExpandNumberRangesWithDivider(string inputStr)
        {
            // Every Expand* method has one shape. It builds a regex and returns the input
            // unchanged when nothing matches. Otherwise it replaces each match's full text with
            // entries that each begin with OR, so the output reads |a|b|c. Matches are taken from
            // inputStr but replaced in outputStr, and string.Replace swaps all identical copies of
            // a match at once. Groups are read by position, so a capture group added to
            // BracketNamePattern or a ConstRegex fragment would shift every index.
            string outputStr = inputStr;
            int i, j;
            var seachRegex = new Regex(BracketNamePattern + ConstRegex.searchException + ConstRegex.SymbolRaw + @"(" + ConstRegex.Number + @")－(" + ConstRegex.Number + ConstRegex.Symbol + @")");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                var prefix = mc.Groups[2].Value;
                var suffix = mc.Groups[3].Value;
                var begin = mc.Groups[4].Value;
                var end = mc.Groups[5].Value;
                // Both directions are inclusive. With prefix P and suffix S, begin １ and end ３
                // give |PS１|PS２|PS３, and begin ３ with end １ gives |PS３|PS２|PS１. The begin text
                // alone decides whether every generated number is full-width.
                bool isZenkaku = begin.ContainsZenkakuNumber();
                string s = string.Empty;
                if (begin.ToInt() <= end.ToInt())
                {
                    for (i = begin.ToInt(); i <= end.ToInt(); i++)
                    {
                        if (isZenkaku == true)
                        {
                            s += OR + prefix + suffix + i.ToZenkaku();
                        }
                        else
                        {
                            s += OR + prefix + suffix + i.ToString();
                        }
                    }
                }
                else
                {
                    for (j = begin.ToInt(); j >= end.ToInt(); j--)
                    {
                        if (isZenkaku == true)
                        {
                            s += OR + prefix + suffix + j.ToZenkaku();
                        }
                        else
                        {
                            s += OR + prefix + suffix + j.ToString();
                        }
                    }
                }
                outputStr = outputStr.Replace(mc.Groups[0].Value, s);
            }
            return outputStr;
        }
        /// <summary>
        /// 記号名称リストの複数範囲の記号を検索、展開を行います。
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal string ExpandCapitalLetterRanges(string inputStr)
        {
            string outputStr = inputStr;
            var seachRegex = new Regex(BracketNamePattern + ConstRegex.searchException + ConstRegex.SymbolRaw + @"(記号＋)([ＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺ])～([ＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺ])");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                string prefix = mc.Groups[2].Value;
                string symbolHead = mc.Groups[3].Value;
                // Enum.Parse turns a full-width capital into its enum value by member name, and
                // ToString turns it back. Stepping the enum therefore walks the alphabet: Ａ～Ｃ with
                // prefix P and head H becomes |PHＡ|PHＢ|PHＣ, and Ｃ～Ａ counts down.
                AlphazetCapitalZenkaku eBegin = (AlphazetCapitalZenkaku)Enum.Parse(typeof(AlphazetCapitalZenkaku), mc.Groups[4].Value);
                AlphazetCapitalZenkaku eEnd = (AlphazetCapitalZenkaku)Enum.Parse(typeof(AlphazetCapitalZenkaku), mc.Groups[5].Value);
                string newString = string.Empty;
                string newSearchName = OR + prefix + symbolHead;
                if (eBegin <= eEnd)
                {
                    for (AlphazetCapitalZenkaku e = eBegin; e <= eEnd; e++)
                    {
                        newString += newSearchName + e.ToString();
                    }
                }
                else
                {
                    for (AlphazetCapitalZenkaku e = eBegin; e >= eEnd; e--)
                    {
                        newString += newSearchName + e.ToString();
                    }
                }
                outputStr = outputStr.Replace(mc.Groups[0].Value, newString);
            }
            return outputStr;
        }
        /// <summary>
        /// 記号名称リストの複数範囲の記号を検索、展開を行います。
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal string ExpandHexNumberRanges(string inputStr)
        {
            string outputStr = inputStr;
            var seachRegex = new Regex(BracketNamePattern + ConstRegex.searchException + ConstRegex.SymbolRaw + @"(記号＋)N～(記号＋[NｎＮ1１])");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                var prefix = mc.Groups[2].Value;
                var symbolHead = mc.Groups[3].Value;
                var begin = mc.Groups[4].Value.ToInt();
                // Enum.Parse accepts either a member name, where Ｃ gives 12, or a numeric string.
                // Anything else throws ArgumentException.
                var end = (int)Enum.Parse(typeof(HexNumberZenkaku), mc.Groups[5].Value);
                string s = string.Empty;
                var newSearchName = OR + prefix + symbolHead;
                // Values up to 9 are written as full-width digits and values from 10 upward as
                // HexNumberZenkaku names. For example, begin 8 and end 12 give entries ending ８,
                // ９, Ａ, Ｂ, Ｃ. A begin above 9 skips the digit loop, and an end below 10 skips the
                // letter loop.
                for (int i = begin; i <= 9; i++)
                {
                    s += newSearchName + i.ToZenkaku();
                }
                for (int i = 10; i <= end; i++)
                {
                    s += newSearchName + ((HexNumberZenkaku)i).ToString();
                }
                outputStr = outputStr.Replace(mc.Groups[0].Value, s);
            }
            return outputStr;
        }
        /// <summary>
        /// 複数範囲記号直後の記号を検索、展開を行います。
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal string ExpandNumberRangesWithSuffix(string inputStr)
        {
            string outputStr = inputStr;
            var seachRegex = new Regex(BracketNamePattern + ConstRegex.searchException + ConstRegex.SymbolRaw + @"(" + ConstRegex.Number + @")(" + ConstRegex.Symbol + @")－(" + ConstRegex.Number + @")");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                var prefix = mc.Groups[2].Value;
                var beginNumber = mc.Groups[3].Value.ToInt();
                var suffix = mc.Groups[4].Value;
                var endNumber = mc.Groups[5].Value.ToInt();
                // Here the number sits between prefix and suffix: prefix P, range 1 to 3 and
                // suffix S give |P1S|P2S|P3S. The range counts down when begin is larger, and
                // full-width output follows the begin text.
                bool isZenkaku = mc.Groups[3].Value.ContainsZenkakuNumber();
                string s = string.Empty;
                if (beginNumber <= endNumber)
                {
                    for (int i = beginNumber; i <= endNumber; i++)
                    {
                        if (isZenkaku == true)
                        {
                            s += OR + prefix + i.ToZenkaku() + suffix;
                        }
                        else
                        {
                            s += OR + prefix + i.ToString() + suffix;
                        }
                    }
                }
                else
                {
                    for (int j = beginNumber; j >= endNumber; j--)
                    {
                        if (isZenkaku == true)
                        {
                            s += OR + prefix + j.ToZenkaku() + suffix;
                        }
                        else
                        {
                            s += OR + prefix + j.ToString() + suffix;
                        }
                    }
                }
                outputStr = outputStr.Replace(mc.Groups[0].Value, s);
            }
            return outputStr;
        }
        /// <summary>
        /// 記号名称リストの複数範囲の記号を検索、展開を行います。
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal string ExpandLowercaseLetterPrefixRanges(string inputStr)
        {
            string outputStr = inputStr;
            var seachRegex = new Regex(BracketNamePattern + ConstRegex.searchException + ConstRegex.SymbolRaw + @"([ａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ])～([ａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ])");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                // Same as ExpandLowercaseLetterRanges but without a symbol head: ａ～ｃ with prefix P
                // gives |Pａ|Pｂ|Pｃ.
                string prefix = mc.Groups[2].Value;
                AlphazetZenkaku eBegin = (AlphazetZenkaku)Enum.Parse(typeof(AlphazetZenkaku), mc.Groups[3].Value);
                AlphazetZenkaku eEnd = (AlphazetZenkaku)Enum.Parse(typeof(AlphazetZenkaku), mc.Groups[4].Value);
                string newString = string.Empty;
                string newSearchName = OR + prefix;
                if (eBegin <= eEnd)
                {
                    for (AlphazetZenkaku e = eBegin; e <= eEnd; e++)
                    {
                        newString += newSearchName + e.ToString();
                    }
                }
                else
                {
                    for (AlphazetZenkaku e = eBegin; e >= eEnd; e--)
                    {
                        newString += newSearchName + e.ToString();
                    }
                }
                outputStr = outputStr.Replace(mc.Groups[0].Value, newString);
            }
            return outputStr;
        }
        /// <summary>
        /// 記号名称リストの複数範囲の記号を検索、展開を行います。
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal string ExpandLowercaseLetterRanges(string inputStr)
        {
            string outputStr = inputStr;
            var seachRegex = new Regex(BracketNamePattern + ConstRegex.searchException + ConstRegex.SymbolRaw + @"(記号＋)([ａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ])～([ａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ])");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                string prefix = mc.Groups[2].Value;
                string symbolHead = mc.Groups[3].Value;
                // Lowercase counterpart of ExpandCapitalLetterRanges, stepping through
                // AlphazetZenkaku: ａ～ｃ with prefix P and head H gives |PHａ|PHｂ|PHｃ.
                AlphazetZenkaku eBegin = (AlphazetZenkaku)Enum.Parse(typeof(AlphazetZenkaku), mc.Groups[4].Value);
                AlphazetZenkaku eEnd = (AlphazetZenkaku)Enum.Parse(typeof(AlphazetZenkaku), mc.Groups[5].Value);
                string newString = string.Empty;
                string newSearchName = OR + prefix + symbolHead;
                if (eBegin <= eEnd)
                {
                    for (AlphazetZenkaku e = eBegin; e <= eEnd; e++)
                    {
                        newString += newSearchName + e.ToString();
                    }
                }
                else
                {
                    for (AlphazetZenkaku e = eBegin; e >= eEnd; e--)
                    {
                        newString += newSearchName + e.ToString();
                    }
                }
                outputStr = outputStr.Replace(mc.Groups[0].Value, newString);
            }
            return outputStr;
        }
        /// <summary>
        /// 記号名称リストの複数範囲の記号を検索、展開を行います。
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal string ExpandKanjiNumberRangesForward(string inputStr)
        {
            string outputStr = inputStr;
            var seachRegex = new Regex(@"(" + ConstRegex.NumberAlphabetKanji + @")－(" + ConstRegex.NumberAlphabetKanji + @")" + ConstRegex.searchException + ConstRegex.SymbolRaw + @"(" + ConstRegex.Symbol + @")－(" + ConstRegex.Symbol + @")(.*)");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                string begin = mc.Groups[1].Value;
                string end = mc.Groups[3].Value;
                string prefix = mc.Groups[4].Value;
                string symbol1 = mc.Groups[5].Value;
                string symbol2 = mc.Groups[6].Value;
                // Only the two endpoints are written, each paired with its own symbol, so every
                // match yields exactly two entries whatever lies between begin and end.
                outputStr = outputStr.Replace(mc.Groups[0].Value, OR + begin + prefix + symbol1 + OR + end + prefix + symbol2);
            }
            return outputStr;
        }
        /// <summary>
        /// 記号名称リストの複数範囲の記号を検索、展開を行います。
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal string ExpandKanjiNumberRangesAlternate(string inputStr)
        {
            string outputStr = inputStr;
            // Same as ExpandKanjiNumberRangesForward, except that the range marks are ～ and the
            // first symbol must be followed by a literal ｎ～.
            var seachRegex = new Regex(@"(" + ConstRegex.NumberAlphabetKanji + @")～(" + ConstRegex.NumberAlphabetKanji + @")" + ConstRegex.searchException + ConstRegex.SymbolRaw + @"(" + ConstRegex.Symbol + @")ｎ～(" + ConstRegex.Symbol + @")(.*)");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                string begin = mc.Groups[1].Value;
                string end = mc.Groups[3].Value;
                string prefix = mc.Groups[4].Value;
                string symbol1 = mc.Groups[5].Value;
                string symbol2 = mc.Groups[6].Value;
                outputStr = outputStr.Replace(mc.Groups[0].Value, OR + begin + prefix + symbol1 + OR + end + prefix + symbol2);
            }
            return outputStr;
        }
        /// <summary>
        /// 記号名称リストの複数範囲の記号を検索、展開を行います。
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal string ExpandNumberRangesWithPrefix(string inputStr)
        {
            string outputStr = inputStr;
            var seachRegex = new Regex(BracketNamePattern + ConstRegex.searchException + ConstRegex.SymbolRaw + @"(記号＋)(" + ConstRegex.Number + @")－(" + ConstRegex.Number + @")");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                var prefix = mc.Groups[2].Value;
                var begin = mc.Groups[3].Value.ToInt();
                var end = mc.Groups[4].Value.ToInt();
                bool isZenkaku = mc.Groups[3].Value.ContainsZenkakuNumber();
                string s = string.Empty;
                // Prefix plus number, with no suffix: 1－3 gives |P1|P2|P3, and a descending range
                // counts down.
                if (begin <= end)
                {
                    for (int i = begin; i <= end; i++)
                    {
                        if (isZenkaku == true)
                        {
                            s += OR + prefix + i.ToZenkaku();
                        }
                        else
                        {
                            s += OR + prefix + i.ToString();
                        }
                    }
                }
                else
                {
                    for (int j = begin; j >= end; j--)
                    {
                        if (isZenkaku == true)
                        {
                            s += OR + prefix + j.ToZenkaku();
                        }
                        else
                        {
                            s += OR + prefix + j.ToString();
                        }
                    }
                }
                outputStr = outputStr.Replace(mc.Groups[0].Value, s);
            }
            return outputStr;
        }
        /// <summary>
        /// 入力文字列から（記号＋）([A1／2])を探し出し置換
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal string ExpandNumberCandidateLists(string inputStr)
        {
            string outputStr = inputStr;
            var seachRegex = new Regex(@"(" + ConstRegex.searchException + ConstRegex.SymbolRaw + @")(" + ConstRegex.Alphabet + @")(" + ConstRegex.Number + @")／(" + ConstRegex.Number + @")");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                var Prefix = mc.Groups[1].Value;
                // Entries come from splitting the three captured pieces, run together, on 、 or ，.
                // Each resulting piece becomes Prefix followed by that piece.
                List<string> alphabetChars = new List<string>((mc.Groups[2].Value + mc.Groups[3].Value + mc.Groups[4].Value).Split('、', '，'));
                var Result = string.Empty;
                alphabetChars.ForEach(_ => Result = Result + OR + Prefix + _);
                outputStr = outputStr.Replace(mc.Groups[0].Value, Result);
            }
            return outputStr;
        }
        /// <summary>
        /// Like ExpandSymbolCandidateLists, for two letters joined by ／: each becomes an entry.
        /// </summary>
        internal string ExpandAlphabetCandidateLists(string inputStr)
        {
            string outputStr = inputStr;
            //(G1a)(G1b)(G1c) という入力文字列から
            //(G1a)
            //(G1b)
            //(G1c) を取り出す
            var seachRegex = new Regex(@"(" + ConstRegex.searchException + ConstRegex.SymbolRaw + @")(" + ConstRegex.Alphabet + @")／(" + ConstRegex.Alphabet + @")");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                var Prefix = mc.Groups[1].Value;
                // The two letters are joined with 、 only so that the shared split separates them:
                // Ａ／Ｂ with prefix P becomes |PＡ|PＢ. A 、 or ， already inside a captured group
                // yields further entries.
                List<string> alphabetChars = new List<string>((mc.Groups[2].Value + "、" + mc.Groups[3].Value).Split('、', '，'));
                var Result = string.Empty;
                alphabetChars.ForEach(_ => Result = Result + OR + Prefix + _);
                outputStr = outputStr.Replace(mc.Groups[0].Value, Result);
            }
            return outputStr;
        }
        /// <summary>
        /// 入力文字列から（記号＋）([1，2，3])を探し出し置換
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal string ExpandSymbolCandidateLists(string inputStr)
        {
            string outputStr = inputStr;
            //(G1，G2，G3) という入力文字列から
            //(G1)
            //(G2)
            //(G3) を取り出す
            var seachRegex = new Regex(@"(" + ConstRegex.searchException + ConstRegex.SymbolRaw + @")(" + ConstRegex.Symbol + @")／(" + ConstRegex.Symbol + @")");
            if (seachRegex.IsMatch(inputStr) != true)
            {
                return inputStr;
            }
            foreach (Match mc in seachRegex.Matches(inputStr))
            {
                var Prefix = mc.Groups[1].Value;
                // Same splitting as the letter version, applied to two symbols: X／Y with prefix P
                // becomes |PX|PY.
                List<string> numberChars = new List<string>((mc.Groups[2].Value + "、" + mc.Groups[3].Value).Split('、', '，'));
                var Result = string.Empty;
                numberChars.ForEach(_ => Result = Result + OR + Prefix + _);
                outputStr = outputStr.Replace(mc.Groups[0].Value, Result);
            }
            return outputStr;
        }
        #endregion
        #region 名称リストの作成
        /// <summary>
        /// 記号名称検索用文章から記号名称リストを作成します。
        /// </summary>
        /// <param name="text">記号名称検索用文章</param>
        /// <returns>記号名称リスト</returns>
        internal virtual List<string> ExtractSymbolCandidates(string text)
        {
            int j;
            string head;
            MatchCollection mcList;
            List<string> resultSymbolList = new List<string>();
            string searchStringArea;
            string searchString = text;
            // 名称＋符号（グループ1）と、その後に続く語（グループ2、先読みなので次の候補に残る）
            searchStringArea = @"(" + ConstRegex.Name + ConstRegex.Symbol + @")";
            // The following name sits in a lookahead, so it is not consumed and can itself start
            // the next match.
            var kigouRegex = new Regex(searchStringArea + @"(?=(" + ConstRegex.Name + @"))");
            var symbolExceptionRegex = new Regex(ConstRegex.NoSymbolFlagInSearchException);
            var tailRegex = new Regex(ConstRegex.End + @"(?:図)$");
            var tailRegex2 = new Regex(ConstRegex.unitKanji + @"$");
            mcList = kigouRegex.Matches(searchString);
            for (j = 0; j < mcList.Count; j++)
            {
                head = mcList[j].Groups[1].Value;
                var tail = mcList[j].Groups[2].Value;
                // A match is dropped when the text after it matches the exception pattern.
                // Otherwise a ConstRegex.End plus 図 at the end of the head is cut off. The head is
                // then kept only if it does not end in a unitKanji. Results stay in text order.
                if (symbolExceptionRegex.IsMatch(tail) == false)
                {
                    head = tailRegex.Replace(head, "");
                    if (tailRegex2.IsMatch(head) != true)
                    {
                        resultSymbolList.Add(head);
                    }
                }
            }
            return resultSymbolList;
        }
        /// <summary>
        /// 名称と記号の並びを含む行から記号名称リストの作成を行う
        /// </summary>
        /// <param name="list">記号名称検索用文章</param>
        /// <returns>記号名称リスト</returns>
        internal virtual List<string> ExtractNamesFromLines(IEnumerable<string> list)
        {
            string symbolName;
            List<string> resultSymbolList = new List<string>();
            var kigouRegex = new Regex(ConstRegex.Name + @" *" + ConstRegex.Symbol + @" *");
            var headRegex = new Regex(@"(?<!（)" + ConstRegex.Start);
            var numberReqex = new Regex(ConstRegex.Number + ConstRegex.unitKanji);
            var symbolNameCheckRegex = new Regex(@"(" + ConstRegex.Name + ConstRegex.Symbol + @")" + ConstRegex.Name);
            foreach (string jpStr in list)
            {
                // A string qualifies when it holds a name followed by a symbol, with spaces
                // allowed between and after them, and contains no number followed by a unitKanji.
                if (kigouRegex.IsMatch(jpStr) == true && numberReqex.IsMatch(jpStr) != true)
                {
                    // Only group 1 of the first name-symbol-name match is kept. If that stricter
                    // pattern fails, Groups[1].Value is an empty string and that empty string is
                    // added. A ConstRegex.Start not preceded by （ is then removed wherever it
                    // occurs.
                    symbolName = symbolNameCheckRegex.Match(jpStr).Groups[1].Value;
                    symbolName = headRegex.Replace(symbolName, "");
                    resultSymbolList.Add(symbolName);
                }
            }
            return resultSymbolList;
        }
        /// <summary>
        /// 除外範囲記述に当たらない記号名称のみのリストを作成する
        /// </summary>
        /// <param name="list">記号名称の候補</param>
        /// <returns>記号名称リスト</returns>
        internal List<string> FilterSymbolNames(IEnumerable<string> list)
        {
            List<string> resultSymbolList = new List<string>();
            // 図１・請求項１・ステップＳ１など、どこにあっても（リング・ネットワーク・ブロックが前に付くものは除く）
            var kigouRegex = new Regex(@"(?<!リング)(?<!ネットワーク)(?<!ブロック)(" + ConstRegex.nameException + ConstRegex.Symbol + @")");
            // Rejects a candidate ending in a number and a unit. The lookahead stops this rule
            // from matching where ｎｍ directly follows the number.
            var numberReqex = new Regex(@"(" + ConstRegex.Number + @"(?!ｎｍ))(" + ConstRegex.unit + @")$");
            var numberReqex2 = new Regex(@"^" + ConstRegex.Number);
            var numberReqex3 = new Regex(ConstRegex.Number + ConstRegex.certainlyUnit + @")$");
            // 先頭（《…》の参照の後）が英字・数字で始まるもの
            var numberReqex4 = new Regex(ConstRegex.frontGomi + ConstRegex.Alphabet + @")");
            var numberReqex5 = new Regex(ConstRegex.frontGomi + ConstRegex.Number + @")");
            var numberReqex6 = new Regex(ConstRegex.frontGomi + ConstRegex.notNameWithSymbol + @"$");
            foreach (string candidate in list)
            {
                // A candidate survives only if none of the seven patterns matches and it is not
                // the bare | separator. Input order is kept.
                if (numberReqex.IsMatch(candidate) != true && numberReqex2.IsMatch(candidate) != true && numberReqex3.IsMatch(candidate) != true &&
                    numberReqex4.IsMatch(candidate) != true && numberReqex5.IsMatch(candidate) != true && kigouRegex.IsMatch(candidate) != true &&
                    numberReqex6.IsMatch(candidate) != true && candidate != OR)
                {
                    resultSymbolList.Add(candidate);
                }
            }
            return resultSymbolList;
        }
        /// <summary>
        /// 名称＋記号の文字列から記号名を作ります
        /// </summary>
        internal SymbolName CreateSymbolName(string nameWithSymbol)
        {
            // Index 0 is the name and index 1 the symbol, in the order SplitNameAndSymbol returns
            // them.
            var nameAndSymbol = this.SplitNameAndSymbol(nameWithSymbol);
            return new SymbolName(nameAndSymbol[0], nameAndSymbol[1]);
        }
        /// <summary>
        /// 文字列を名称と記号に分割します
        /// </summary>
        /// <param name="nameWithSymbol">名称と記号を含む文字列</param>
        /// <returns>名称と記号のリスト</returns>
        internal virtual List<string> SplitNameAndSymbol(string nameWithSymbol)
        {
            // The first NameSymbolPattern match decides both parts: group 1 is the name and group
            // 2 the symbol. With no match both come back as empty strings, because a failed Match
            // reports empty group values. The method is virtual, so a subclass changes how every
            // SearchSymbols result is split.
            var nameRegex = new Regex(NameSymbolPattern);
            Match mc = nameRegex.Match(nameWithSymbol);
            var name = mc.Groups[1].Value;
            var symbol = mc.Groups[2].Value;
            return new List<string>() { name, symbol };
        }
        #endregion
        #endregion
        #endregion
        #region 全角文字の列挙
        /// <summary>
        /// Member names are the full-width capitals, valued 0 to 25 in order. Enum.Parse maps a
        /// captured letter to its position, ++ and -- step to neighbouring letters, and ToString
        /// gives the letter back for the expanded text.
        /// </summary>
        public enum AlphazetCapitalZenkaku : int
        {
            Ａ = 0,
            Ｂ = 1,
            Ｃ = 2,
            Ｄ = 3,
            Ｅ = 4,
            Ｆ = 5,
            Ｇ = 6,
            Ｈ = 7,
            Ｉ = 8,
            Ｊ = 9,
            Ｋ = 10,
            Ｌ = 11,
            Ｍ = 12,
            Ｎ = 13,
            Ｏ = 14,
            Ｐ = 15,
            Ｑ = 16,
            Ｒ = 17,
            Ｓ = 18,
            Ｔ = 19,
            Ｕ = 20,
            Ｖ = 21,
            Ｗ = 22,
            Ｘ = 23,
            Ｙ = 24,
            Ｚ = 25,
        }
        /// <summary>
        /// Lowercase full-width counterpart, valued 0 to 25, used the same way by the two lowercase
        /// Expand methods.
        /// </summary>
        public enum AlphazetZenkaku : int
        {
            ａ = 0,
            ｂ = 1,
            ｃ = 2,
            ｄ = 3,
            ｅ = 4,
            ｆ = 5,
            ｇ = 6,
            ｈ = 7,
            ｉ = 8,
            ｊ = 9,
            ｋ = 10,
            ｌ = 11,
            ｍ = 12,
            ｎ = 13,
            ｏ = 14,
            ｐ = 15,
            ｑ = 16,
            ｒ = 17,
            ｓ = 18,
            ｔ = 19,
            ｕ = 20,
            ｖ = 21,
            ｗ = 22,
            ｘ = 23,
            ｙ = 24,
            ｚ = 25,
        }
        /// <summary>
        /// Starts at 10 so that casting an int from 10 to 35 gives the letter used for that value:
        /// 10 is Ａ, 12 is Ｃ, 35 is Ｚ. ExpandHexNumberRanges relies on this after writing values up
        /// to 9 as digits.
        /// </summary>
        public enum HexNumberZenkaku : int
        {
            Ａ = 10,
            Ｂ = 11,
            Ｃ = 12,
            Ｄ = 13,
            Ｅ = 14,
            Ｆ = 15,
            Ｇ = 16,
            Ｈ = 17,
            Ｉ = 18,
            Ｊ = 19,
            Ｋ = 20,
            Ｌ = 21,
            Ｍ = 22,
            Ｎ = 23,
            Ｏ = 24,
            Ｐ = 25,
            Ｑ = 26,
            Ｒ = 27,
            Ｓ = 28,
            Ｔ = 29,
            Ｕ = 30,
            Ｖ = 31,
            Ｗ = 32,
            Ｘ = 33,
            Ｙ = 34,
            Ｚ = 35,
        }
        #endregion
    }
}
