/*
 * Lets a SearchWord carry its search string from construction, so callers can run Start or Execute
 * without passing the words again; both forward the stored value to Execute(string).
 * SplitSearchWords turns a query string into its separate terms, choosing the separators by the
 * current Type.
 */
using System.Collections.Generic;
using System.Linq;

namespace EVNELOR.Action
{
    /// <summary>
    /// 段落中に、特定の文字列が現れる段落を探索する（検索語を保持して使う呼び出し側の分）
    /// </summary>
    public partial class SearchWord
    {
        /// <summary>
        /// 保持する検索文字列
        /// </summary>
        string storedWords;

        /// <summary>
        /// 検索文字列を保持して探索する
        /// </summary>
        /// <param name="descrip">フーゴ</param>
        /// <param name="type">検索手法</param>
        /// <param name="words">検索文字列</param>
        public SearchWord(EVNELOR.Data.Description descrip, SearchWord.SearchType type, string words) : this(descrip, type)
        {
            storedWords = words;
        }

        /// <summary>
        /// 保持した検索文字列が最初に現れる段落インデックス（どこにもなければ -1）
        /// </summary>
        public int Start()
        {
            var found = Execute();
            // The result is the head of the list Execute returns, or -1 when that list is empty;
            // callers compare against -1 to learn whether anything was found.
            return found.Any() ? found[0] : -1;
        }

        /// <summary>
        /// 保持した検索文字列を探索する
        /// </summary>
        public List<int> Execute()
        {
            return Execute(storedWords);
        }

        /// <summary>
        /// 検索ワードを分解する（AND は "&amp;"、OR は "|" で結ばれている。全角も可。空白・タブも区切り）
        /// </summary>
        private string[] SplitSearchWords(string wordString)
        {
            if (string.IsNullOrEmpty(wordString))
            {
                return new string[0];
            }
            // AND queries split on & and ＆, and every other type on | and ｜; spaces, tabs and
            // full-width spaces separate terms in both cases. Example: AND with '電極＆基板 部' gives
            // 電極, 基板 and 部.
            var separators = Type == SearchType.AND ? new[] { '&', '＆', '\t', ' ', '　' } : new[] { '|', '｜', '\t', ' ', '　' };
            // RemoveEmptyEntries drops the empty pieces left by adjacent separators, such as the
            // space and & in '電極 &基板'.
            return wordString.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
