/*
 * Keeps a search-word history in oldest-to-newest order, trimmed near Capacity, and can save it to
 * a text file (one word per line) and load it back. Add(string) moves a repeated word to the
 * newest end instead of storing it twice. The keyword overload also records the word with its
 * SearchType in a second list, _shList, which has no cap and is not cleared by Clear. Only the
 * plain word list feeds SHList, SaveAs and Load.
 */
using static EVNELOR.Action.SearchWord;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace EVNELOR.Data
{
    /// <summary>
    /// 検索履歴を格納するクラスです。
    /// </summary>
    public class SearchHistoryList
    {
        // フィールド
        /// <summary>
        /// リストの容量の実フィールドです。
        /// </summary>
        private int _capacity;

        /// <summary>
        /// 検索履歴（Keyword付き）のリストです。
        /// </summary>
        private List<SearchHistory> _shList = new List<SearchHistory>();

        /// <summary>
        /// 検索対象ワードリストの保存用・復元対象のリストのフィールドです。
        /// </summary>
        private List<string> shList = new List<string>();

        /// <summary>
        /// コンストラクター
        /// </summary>
        public SearchHistoryList()
        {
            // With no size given, the history is capped at 50.
            Capacity = 50;
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="max">容量</param>
        public SearchHistoryList(int max)
        {
            Capacity = max;
        }

        /// <summary>
        /// Keyword付きで検索対象ワードを入力された容量の上限まで入力するメソッドです。
        /// </summary>
        /// <param name="keyword">Keyword</param>
        /// <param name="type">検索対象の種別</param>
        public void Add(string keyword, SearchType type)
        {
            // If the same keyword is already recorded for the same type, it is removed from both
            // lists so it goes back on at the end. A keyword already present under another type is
            // not removed from the word list here, so it can appear twice.
            if (_shList.Exists(_ => _.Type == type && _.Keyword == keyword))
            {
                _shList.RemoveAt(_shList.FindIndex(_ => _.Type == type && _.Keyword == keyword));
                shList.Remove(keyword);
            }
            _shList.Add(new SearchHistory { Keyword = keyword, Type = type });

            // Trimming happens before the add. With Capacity 50 the list grows to 51 and then
            // stays at 51, as each later add drops the oldest word.
            if (shList.Count > Capacity)
                shList.RemoveAt(0);

            shList.Add(keyword);
        }

        /// <summary>
        /// リストを読み取り専用で返すリストのプロパティです。
        /// </summary>
        public List<string> SHList
        {
            // Returns a reversed copy, so the newest word comes first and changes to the returned
            // list never touch the history.
            get
            {
                var list = new List<string>(shList);
                list.Reverse();
                return list;
            }
        }

        /// <summary>
        /// リストの容量のプロパティです。
        /// </summary>
        public int Capacity
        {
            get => _capacity;
            set => _capacity = value;
        }

        /// <summary>
        /// 検索対象ワードを入力された容量の上限まで入力するメソッドです。
        /// </summary>
        /// <param name="word">検索対象ワード</param>
        public void Add(string word)
        {
            // Removing the earlier copy first puts a repeated word at the newest end instead of
            // keeping two copies.
            if (shList.Contains(word))
                shList.Remove(word);

            if (shList.Count > Capacity)
                shList.RemoveAt(0);

            shList.Add(word);
        }

        /// <summary>
        /// リストをクリアするメソッドです。
        /// </summary>
        public void Clear()
        {
            shList.Clear();
        }

        /// <summary>
        /// 現在のリストを与えられたファイル名で保存するメソッドです。
        /// </summary>
        /// <param name="filename">ファイル名</param>
        public void SaveAs(string filename)
        {
            var sb = new StringBuilder();
            shList.ForEach(_ => sb.AppendLine(_));
            // Writes oldest first, one word per line, so Load reads the words back in the same
            // order.
            File.WriteAllText(filename, sb.ToString());
        }

        /// <summary>
        /// ファイルからリストを読み込むメソッドです。
        /// </summary>
        /// <param name="filename">ファイル名</param>
        public void Load(string filename)
        {
            // Appends to the words already held instead of replacing them, and takes only the
            // first Capacity lines of the file.
            var lines = File.ReadAllLines(filename);

            for (int i = 0; i < Capacity && i < lines.Length; i++)
                shList.Add(lines[i]);
        }
    }
}
