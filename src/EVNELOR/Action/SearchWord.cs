/*
 * Finds the indexes of paragraphs whose text contains given words or matches a regular expression.
 * The constructor fixes the description and the search type. Execute and SearchParagraphsInRange
 * split the input and store the words in SearchWords. They combine each word's paragraph indexes
 * from SearchParagraphs by intersection for AND or by union for OR, while Regex mode uses the
 * whole input as one pattern through SearchParagraphsByRegex. English descriptions are read
 * through DescriptionEn and Japanese ones through the Description itself, and results come back as
 * ascending index lists.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;

namespace EVNELOR.Action
{
    /// <summary>
    /// 段落中に、特定の文字列が現れる段落を探索する
    /// </summary>
    public partial class SearchWord
    {
        /// <summary>
        /// 段落中に、特定の文字列が現れる段落を探索する
        /// </summary>
        /// <param name="descrip">フーゴ</param>
        /// <param name="type">検索手法</param>
        public SearchWord
            (
                EVNELOR.Data.Description descrip,
                SearchWord.SearchType type
            )
        {
            // Set once here; the description and type setters are private.
            SetDescription(descrip);

            SetType(type);
        }

        /// <summary>
        /// 目次テーブルアクセサ
        /// </summary>
        /// <returns></returns>
        private EVNELOR.Data.Description GetDescription()
        {
            return description;
        }
        /// <summary>
        /// 目次テーブルアクセサ
        /// </summary>
        /// <param name="value"></param>
        private void SetDescription(EVNELOR.Data.Description value)
        {
            description = value;
        }

        /// <summary>
        /// 検索単語
        /// </summary>
        public string[] SearchWords
        {
            // Null until Execute or SearchParagraphsInRange runs with type AND, OR or Regex, each
            // of which overwrites it.
            get { return searchWords; }
        }
        /// <summary>
        /// 検索単語
        /// </summary>
        /// <param name="value"></param>
        private void SetSearchWords(string[] value)
        {
            searchWords = value;
        }

        /// <summary>
        /// 検索単語の結び方
        /// </summary>
        public SearchWord.SearchType Type
        {
            get { return searchType; }
        }
        /// <summary>
        /// 検索単語の結び方
        /// </summary>
        /// <param name="value"></param>
        private void SetType(SearchWord.SearchType value)
        {
            searchType = value;
        }


        /// <summary>
        /// 入力された検索文字列を処理する
        /// </summary>
        /// <param name="wordString"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<int> Execute(string wordString)
        {
            // 収納変数を初期化します
            System.Collections.Generic.List<int> result = new System.Collections.Generic.List<int>();

            // 検索ワードを分解する処理
            System.Func<string[]> splitWords = () => SplitSearchWords(wordString);

            // Only AND, OR and Regex are handled; any other SearchType leaves the result empty and
            // SearchWords unchanged.
            switch (Type)
            {
                // 検索単語を"&"で結ぶ場合
                case SearchWord.SearchType.AND:

                    {
                        // 検索ワードを分解します
                        SetSearchWords(splitWords());

                        // 最初の検索単語の結果で、結果を初期化
                        if (SearchWords.Length > 0)
                        {
                            // Starts from the first word's paragraphs and narrows with each
                            // further word; for example, hits {1, 3, 5} and {3, 5, 8} leave {3,
                            // 5}. If splitting yields no words, the result stays empty.
                            result = SearchParagraphs(SearchWords[0]);

                            // 1語以上なら、積集合を用いる
                            if (SearchWords.Length > 1)
                            {
                                // 積集合の取得
                                for (int j = 1; j < SearchWords.Length; j++)
                                {
                                    result = result.Intersect(SearchParagraphs(SearchWords[j])).ToList();
                                }
                            }
                        }
                    }

                    break;

                // 検索単語を"|"で結ぶ場合
                case SearchWord.SearchType.OR:

                    // 検索ワードを分解します
                    SetSearchWords(splitWords());
                    // 検索単語の論理和の最初の単語
                    foreach (string i in SearchWords)
                    {
                        // 和集合の取得
                        result = result.Union(SearchParagraphs(i)).ToList();
                    }

                    // The union starts from the empty list and drops repeats, so {1, 3} and {3, 8}
                    // give {1, 3, 8}; no words give an empty result.
                    break;


                // 正規表現で検索する場合
                case SearchWord.SearchType.Regex:
                    // The input is not split in this mode: the whole string is one pattern,
                    // searched over every paragraph.
                    SetSearchWords(new string[] { wordString });
                    // 正規表現による検索
                    result = SearchParagraphsByRegex(SearchWords[0]);

                    break;

            }

            // 表示順に記入されるようソート
            result.Sort();

            // Before the sort, Union can leave later indexes appended after earlier ones out of
            // order; the sort restores ascending order.
            return result;
        }

        /// <summary>
        /// 段落範囲指定用
        /// </summary>
        /// <param name="wordString">検索したいワード</param>
        /// <param name="firstParagraph">指定段落開始部</param>
        /// <param name="endParagraph">指定段落終端部</param>
        /// <returns></returns>
        internal System.Collections.Generic.List<int> SearchParagraphsInRange(string wordString, int firstParagraph, int endParagraph)
        {
            // 一箇所でも検索にかかった段落を入れておく変数を初期化　
            System.Collections.Generic.List<int> result = new System.Collections.Generic.List<int>();

            // 検索ワードを分解する処理
            System.Func<string[]> splitWords = () => SplitSearchWords(wordString);

            // Regex mode searches only firstParagraph to endParagraph; AND and OR search every
            // paragraph and keep those in that range below.
            switch (Type)
            {
                // 検索単語を"&"で結ぶ場合
                case SearchWord.SearchType.AND:

                    {
                        // 検索ワードを分解します
                        SetSearchWords(splitWords());

                        // 最初の検索単語の結果で、結果を初期化
                        if (SearchWords.Length > 0)
                        {
                            result = SearchParagraphs(SearchWords[0]);

                            // 1語以上なら、積集合を用いる
                            if (SearchWords.Length > 1)
                            {
                                // 積集合の取得
                                for (int j = 1; j < SearchWords.Length; j++)
                                {
                                    result = result.Intersect(SearchParagraphs(SearchWords[j])).ToList();
                                }
                            }
                        }
                    }

                    break;

                // 検索単語を"|"で結ぶ場合
                case SearchWord.SearchType.OR:

                    // 検索ワードを分解します
                    SetSearchWords(splitWords());

                    // 検索単語の論理和の最初の単語
                    foreach (string i in SearchWords)
                    {
                        // 和集合の取得
                        result = result.Union(SearchParagraphs(i)).ToList();
                    }
                    break;


                // 正規表現で検索する場合
                case SearchWord.SearchType.Regex:
                    SetSearchWords(new string[] { wordString });
                    // 正規表現による検索
                    result = SearchParagraphsByRegex(SearchWords[0], firstParagraph, endParagraph);

                    break;


            }

            // Both bounds are inclusive: with 2 and 5, paragraphs 2, 3, 4 and 5 are kept.
            result = result.Where(i => firstParagraph <= i && i <= endParagraph).ToList();

            // 表示順に記入されるようソート
            result.Sort();

            return result;
        }


        /// <summary>
        /// 通常の検索
        /// </summary>
        /// <param name="wordString"></param>
        /// <returns></returns>
        private System.Collections.Generic.List<int> SearchParagraphs(string wordString)
        {
            // 段落を代入する
            System.Collections.Generic.List<int> result = new System.Collections.Generic.List<int>();

            // Plain search uses string.Contains, which is ordinal and case-sensitive in both
            // languages; only the English regex search ignores case.
            if (GetDescription().IsEnglish)
            {
                for (int i = 0; i < GetDescription().DescriptionEn.ParagraphCount; i++)
                {
                    // 文字列にヒットするかチェック
                    if (GetDescription().DescriptionEn.GetParagraph(i).Contains(wordString))
                    {
                        // 条件にマッチした段落番号を返しリストに格納する
                        result.Add(i);
                    }
                }
            }
            else
            {
                // Japanese descriptions are searched through the Description's own paragraphs.
                for (int i = 0; i < GetDescription().ParagraphCount; i++)
                {
                    // 文字列にヒットするかチェック
                    if (GetDescription().GetParagraph(i).Contains(wordString))
                    {
                        result.Add(i);
                    }
                }
            }

            // Indexes are added in ascending order with no repeats.
            return result;
        }

        /// <summary>
        /// 段落の正規表現の検索 全段落検索
        /// </summary>
        /// <param name="wordString">検索したい正規表現を含む文字列</param>
        /// <returns></returns>
        private System.Collections.Generic.List<int> SearchParagraphsByRegex(string wordString)
        {
            // 全項を対象に、探索する
            int beginParagraphNumber = 0;
            // The end index is inclusive, hence ParagraphCount - 1; with zero paragraphs it is -1
            // and nothing is scanned. The branch here uses IsEnglish, while the search below
            // switches on Language.
            int paragraphs = GetDescription().IsEnglish ? GetDescription().DescriptionEn.ParagraphCount - 1 : GetDescription().ParagraphCount - 1;

            // 指定位置から正規表現による検索
            return SearchParagraphsByRegex(wordString, beginParagraphNumber, paragraphs);
        }

        /// <summary>
        /// 段落の正規表現の検索 指定段落検索
        /// </summary>
        /// <param name="wordString">検索したい正規表現を含む文字列</param>
        /// <param name="beginParagraphNumber">検索開始の段落位置</param>
        /// <param name="paragraphs">検索終了の段落位置</param>
        /// <returns></returns>
        private System.Collections.Generic.List<int> SearchParagraphsByRegex(string wordString, int beginParagraphNumber, int paragraphs)
        {
            // 戻り値
            System.Collections.Generic.List<int> result = new System.Collections.Generic.List<int>();

            // 正規表現による検索
            switch (GetDescription().Language)
            {
                // フーゴの言語が日本語の時
                case Language.Japanease:
                    // For a Language other than Japanease or English, no case runs and the list
                    // stays empty.
                    Regex regex;

                    try
                    {
                        // 大文字小文字を区別して、正規表現を生成
                        regex = new Regex(wordString);
                    }
                    // 正規表現文字が無効であれば、結果0で返す
                    catch (System.ArgumentException)
                    {
                        // An invalid pattern makes the Regex constructor throw ArgumentException,
                        // and the search then returns an empty list instead of failing.
                        return result;
                    }

                    // 該当段落探索
                    for (int i = beginParagraphNumber; i <= paragraphs; i++)
                    {
                        // 正規表現にマッチするか探した結果、マッチすればリストに追加する
                        if (regex.IsMatch(GetDescription().GetParagraph(i)))
                        {
                            result.Add(i);
                        }
                    }
                    break;

                // フーゴの言語が英語の時
                case Language.English:

                    // The English pattern is built with IgnoreCase, so it matches regardless of
                    // letter case, unlike the Japanese branch.
                    try
                    {
                        // 大文字小文字を無視して、正規表現を生成
                        regex = new Regex(wordString, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    }
                    catch (System.ArgumentException)
                    {
                        return result;
                    }

                    // 該当段落探索
                    for (int j = beginParagraphNumber; j <= paragraphs; j++)
                    {
                        // 英語版フーゴについて探索
                        string info = GetDescription().DescriptionEn.GetParagraph(j);

                        // 正規表現にマッチするか探した結果、マッチすればリストに追加する
                        if (regex.IsMatch(info))
                        {
                            result.Add(j);
                        }
                    }

                    break;
            }

            return result;
        }

        #region SearchType列挙型

        /// <summary>
        /// 検索単語の結び方
        /// </summary>
        public enum SearchType
        {
            /// <summary>
            /// Execute and SearchParagraphsInRange act on AND, OR and Regex only; the other values
            /// give an empty result there.
            /// </summary>
            AND,
            OR,
            Regex,
            Normal,
            Word,
            InDescription,
            CheckFuncSupport
        }

        #endregion

        #region メンバー変数

        /// <summary>
        /// 検索対象の説明
        /// </summary>
        EVNELOR.Data.Description description;

        /// <summary>
        /// 検索単語
        /// </summary>
        string[] searchWords;


        /// <summary>
        /// 検索単語の結び方
        /// </summary>
        SearchWord.SearchType searchType;

        #endregion
    }
}
