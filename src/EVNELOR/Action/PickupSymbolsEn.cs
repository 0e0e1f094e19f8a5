/*
 * Finds name-and-symbol pairs in an English description by matching sentences of the form "<name>
 * expresses <symbol>". Execute walks a paragraph range in parallel and drops paragraphs that
 * contain one of a few exception words but no name flag. It splits the remaining paragraphs into
 * lines and hands each line to ExtractSymbolNames, which applies the pattern and filters names
 * against three of the static lists. All pairs go into the instance field symbolNames, which is
 * then sorted by symbol, flagged by whether the description has paragraph numbers, and returned.
 * ExecuteInClaim rewrites claim headings into paragraph form, builds a DescriptionEnglish from
 * that text and runs the same Execute.
 */
using System.Linq;
using EVNELOR.Data;

namespace EVNELOR.Action
{
    /// <summary>
    /// 英語版フーゴにおいて、段落に出てくる名称と符号の組みを抽出するクラス
    /// </summary>
    public partial class PickupSymbolsEn
    {
        /// <summary>
        /// フーゴの英文を管理するクラスインスタンス
        /// </summary>
        internal EVNELOR.Data.DescriptionEnglish Description;

        /// <summary>
        /// 名称を管理するリストを初期化
        /// </summary>
        internal SymbolNameList symbolNames = new SymbolNameList();

        /// <summary>
        /// 名称から取り除く文字列
        /// </summary>
        internal static System.Collections.Generic.List<string> StopWords = new System.Collections.Generic.List<string>(new string[]{
      "cylinder",
      "cuboid",
      "sphere",
      "cone",
      "cube",
      "cap",
      "tube",
      "board",
      "plate",
      "sheet",
      "member",
      "block",
      "block part",
      "body",
      "beam",
      "hybrid",
      "hollow",
      "joint part",
      "joint",
      "bond",
      "plug",
      "bolt",
      "washer",
      "cap bolt",
      "joint fitting",
      "fitting",
      "tension member",
      "wire",
      "rod",
      "rail",
      "angle",
      "member",
      "stony masonry pillar",
      "stony masonry",
      "masonry",
      "stone",
      "adobe masonry",
      "concrete masonry",
      "lightweight concrete masonry",
      "mortar",
      "plaster",
      "wood flooring",
      "wall finish",
      "finish",
      "roof of concrete block",
      "concrete block",
      "block",
      "tile part",
      "tile",
      "tile roof",
      "member",
      "roof covering",
      "stone work",
      "soil",
      "sand",
      "gravel",
      "liquid",
      "gas",
      "vapor",
      "hydrogen",
      "carbon",
      "rock",
      "metal",
      "wood",
      "concrete",
      "lightweight concrete",
      "reinforced concrete",
      "fiber reinforced concrete",
      "reinforcing steel",
      "steel",
      "weld",
      "compression",
      "bolt",
      "member",
      "cutting board",
      "material",
      "brick",
      "adobe",
      "stony masonry",
      "masonry",
      "hollow",
      "metallic objective of correction",
      "fabric",
      "finish"
    });

        /// <summary>
        /// 検索前に文章から取り除く文字列
        /// </summary>
        internal static System.Collections.Generic.List<string> SearchPrefixes = new System.Collections.Generic.List<string>(new string[]{
      "任意",
      "シンボル",
      "番号"
    });

        /// <summary>
        /// 名称と認めない文字列
        /// </summary>
        internal static System.Collections.Generic.List<string> NonSymbolWords = new System.Collections.Generic.List<string>(new string[]{
      "断面２次",
      "I１",
      "I２",
      "３次曲線",
      "exception",
      "existence",
      "besides",
      "specialty",
      "shading coefficient",
      "let extend",
      "let go covering",
      "nozzle number",
      "deep flexibility condition",
      "skeleton structural calculation guidelines",
      "occurrence",
      "reinforced concrete",
      "reinforced concrete structure",
      "reinforcing steel"
    });

        /// <summary>
        /// 名称と認めない文字列
        /// </summary>
        internal static System.Collections.Generic.List<string> ExcludedSuffixes = new System.Collections.Generic.List<string>(new string[]{
      "体"
    });

        /// <summary>
        /// 名称と認めない文字列
        /// </summary>
        internal static System.Collections.Generic.List<string> ExcludedPhrases = new System.Collections.Generic.List<string>(new string[]{
      "abcdefghijklmnopqrstuvwxyzabcdefghijklmnopqrstuvwxyz",
      "αβγδεζηθικλμνξοπρστυφχψ",
      "ΑΒΓΔΕΖΗΘΙΚΛΜΝΞΟΠΡΣΤΥΦΧΨ",
      "ターµ"
    });

        /// <summary>
        /// 名称と符号の組みを全て取得します
        /// </summary>
        /// <param name="descrip"></param>
        /// <param name="beginParagraphNumber"></param>
        /// <param name="endParagraphNumber_"></param>
        /// <returns></returns>
        public virtual SymbolNameList Execute(EVNELOR.Data.DescriptionEnglish descrip, int beginParagraphNumber = 0, int endParagraphNumber_ = -1)
        {
            // 励起
            Description = descrip;

            // Returned instead of the symbolNames field when the description text is empty or only
            // whitespace; in that case the field is left as it was.
            var emptyList = new SymbolNameList();

            // nullチェック
            int endParagraphNumber = endParagraphNumber_ == -1
                ? descrip.ParagraphCount
                : endParagraphNumber_;
            if (descrip.Text.Trim() == System.String.Empty) { return emptyList; }


            // 開始

            object lockObj = new object();
            // The end index is exclusive, so with the default -1 and a ParagraphCount of 12,
            // indexes 0 through 11 are visited. Paragraphs finish in no fixed order across
            // threads, which is why the list is sorted afterward.
            System.Threading.Tasks.Parallel.For(beginParagraphNumber, endParagraphNumber, i =>
            {
                // The flag pattern and the exception pattern are rebuilt for every paragraph
                // inside the loop body.
                string symbolNameFlag = ConstRegex.SymbolNameFlag;
                System.Text.RegularExpressions.Regex symbolNameFlagRegex = new System.Text.RegularExpressions.Regex(symbolNameFlag);

                // 検索対象外の文字が含まれている行は、飛ばす
                string addSearchWords = @"www.blender.org|通称|田中";
                System.Text.RegularExpressions.Regex searchExceptionRegex
                    = new System.Text.RegularExpressions.Regex($@"({addSearchWords})");
                // A paragraph is skipped only when it contains one of the exception words and also
                // has no name flag; a paragraph with both, or with neither, is still searched.
                if (
                    (searchExceptionRegex.IsMatch(descrip.GetParagraph(i)))
                    && (symbolNameFlagRegex.IsMatch(descrip.GetParagraph(i)) == false)
                    )
                { return; }

                // 段落をピックアップしたリストをマルチスレッドセーフにAdd
                lock (lockObj)
                {
                    // The whole extraction for a paragraph runs under the lock because every
                    // thread appends to the one shared symbolNames list, so the per-line work is
                    // serial and only the two checks above run in parallel. Each line is searched
                    // on its own, so a match never spans a line break.
                    descrip.GetParagraph(i)
                        .Split('\n')
                        .ToList()
                        .ForEach(j =>
                    {
                        symbolNames.AddRange(ExtractSymbolNames(j));
                    });
                }

            }
            );

            // 記入順に表示されるようソートする
            symbolNames.SortBySymbol();

            //  段落番号から作られた名称かどうかを記録します。
            if (descrip.IsNonParagraphNumber)
            {
                // Every pair gets the same flag, chosen by the description as a whole rather than
                // pair by pair.
                symbolNames.SNList.ForEach(i => { i.IsGeneratedFromParagraph = false; });
            }
            else
            {
                symbolNames.SNList.ForEach(i => { i.IsGeneratedFromParagraph = true; });
            }

            // The returned object is the symbolNames field itself, not a copy.
            return symbolNames;

        }

        /// <summary>
        /// 一行から名称と符号の組みを取得します
        /// </summary>
        /// <param name="line">取得したい行</param>
        /// <returns>名称をリストで返します</returns>
        private System.Collections.Generic.List<EVNELOR.Data.SymbolNameEn> ExtractSymbolNames(string line)
        {
            string symbolNameFlag = ConstRegex.SymbolNameFlag;
            // Lets the name part also take in a trailing " in parentheses", or " of every"
            // followed by one alphanumeric word, before " expresses".
            string addInParentheses = @"(?: in parentheses| of every [a-zA-Z0-9]+)?";
            // Group 1 is the name, the text before "expresses"; group 2 is the run of non-space
            // characters after "expresses" plus an optional article, line break or percent sign;
            // it becomes the symbol.
            System.Text.RegularExpressions.Regex regex
                = new System.Text.RegularExpressions.Regex($@"(" + symbolNameFlag + $@"{addInParentheses}) expresses (?: a | the |\n|%|)(\S*)");

            // Holds only this line's pairs, so the duplicate check below does not see pairs found
            // on other lines.
            var returnList = new System.Collections.Generic.List<EVNELOR.Data.SymbolNameEn>();

            //  検索しやすい形に文章を変形
            string space = $@" ";
            // Every occurrence of each SearchPrefixes entry is deleted from the line, wherever it
            // appears, before matching. The line is matched with one space put in front, and each
            // name gets one space appended; any such space that ends up in a name is removed by
            // the Trim before the name is tested and stored.
            string text = line;

            //  記号の位置を調査したい文章の部分だけ取り出します
            SearchPrefixes.ForEach(j => { text = text.Replace(j, string.Empty); });

            //  調査したい文章の部分の中から記号部分を検索します
            foreach (System.Text.RegularExpressions.Match match in regex.Matches(space + text))
            {
                // 名称の文字列
                string name = match.Groups[1].Value + space;

                // 符号の文字列
                string symbol = match.Groups[2].Value;

                // 名称が既に含まれていれば飛ばす
                if (returnList.Exists(j => ((symbol == j.Symbol) & (name == j.Name))))
                {
                    continue;
                }

                // 名称を含んでいると認識されない文字列を、名称から省く
                name = PickupSymbol.PickupSymbolsEnWithBrackets.RemoveStopWords(name);

                // trimする
                name = name.Trim();

                // 名称を含んでいると認識されない文字列
                if (NonSymbolWords.Exists(j => name == j))
                {
                    // 走査から外す
                    continue;
                }
                // Despite the list's name, this compares the whole name for equality, so only a
                // name that is exactly the listed entry is dropped, not names that end with it.
                if (ExcludedSuffixes.Exists(j => name == j))
                {
                    // 走査から外す
                    continue;
                }
                // ExcludedPhrases is also compared against the whole name; it is not searched for
                // inside it.
                if (ExcludedPhrases.Exists(j => name == j))
                {
                    // 走査から外す
                    continue;
                }

                // なしを飛ばす
                if (name == string.Empty) { continue; }

                // 組みをリストに追加
                returnList.Add(new EVNELOR.Data.SymbolNameEn(name, symbol));
            }

            // Pairs come back in the order they were matched along the line.
            return returnList;
        }

        /// <summary>
        /// 主張に登場する名称と符号の組みを全て取得する
        /// </summary>
        /// <param name="textOfAllClaims">主張の全文</param>
        /// <param name="sdPath">安定語辞書ファイルパス</param>
        /// <param name="posPath">品詞分解辞書ファイルパス</param>
        /// <param name="dictPath">英和辞書ファイルパス</param>
        /// <returns></returns>
        public virtual SymbolNameList ExecuteInClaim(string textOfAllClaims, string sdPath, string posPath, string dictPath)
        {
            // 主張を[ ]付きの段落文章にする
            string info = ConvertClaimsToParagraphs(textOfAllClaims);

            // 英語説明を作る
            Description = new EVNELOR.Data.DescriptionEnglish(info, sdPath, posPath, dictPath);

            // 記号の探索
            return Execute(Description);
        }

        /// <summary>
        /// 主張の文章を、段落ありの説明の文章に変形する
        /// </summary>
        /// <param name="textOfAllClaims"></param>
        /// <returns></returns>
        private string ConvertClaimsToParagraphs(string textOfAllClaims)
        {
            // 主張の文章を、段落ありの説明の文章に変形する
            string info = System.Text.RegularExpressions.Regex.Replace(textOfAllClaims, @"^(【請求項[１-９０]+】)\r?$", new System.Text.RegularExpressions.MatchEvaluator(ReplaceClaimHeading), System.Text.RegularExpressions.RegexOptions.Multiline);

            // Multiline makes ^ and $ apply per line, and \r? lets a heading on a CRLF line match,
            // because $ stops only before \n. Each line that is just a claim heading goes to
            // ReplaceClaimHeading, and all other text is kept as it is.
            return info;
        }
    }
}
