/*
 * Counts how often each word occurs. Add either raises the count of entries with the same text or
 * appends a new entry starting at one, so filling the list only through Add keeps one entry per
 * distinct text. The list can be reordered by descending count or by descending word length. It
 * can also be exported as a two-column string array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EVNELOR.Data
{
    /// <summary>
    /// 単語頻度リストのクラスです。
    /// </summary>
    public class WordFrequencyList
    {
        /// <summary>
        /// 単語頻度リストの実フィールドです。
        /// </summary>
        private List<WordFrequency> _list;

        /// <summary>
        /// コンストラクターです。
        /// </summary>
        public WordFrequencyList()
        {
            list = new List<WordFrequency>();
        }

        /// <summary>
        /// 単語頻度リストのプロパティです。
        /// </summary>
        public List<WordFrequency> list
        {
            get => _list;
            set => _list = value;
        }

        /// <summary>
        /// 単語を追加するメソッドです。
        /// すでにある場合はインクリメントして追加回避、ない場合は新規追加します。
        /// </summary>
        /// <param name="p">単語</param>
        public void Add(string p)
        {
            // ContainsAlready scans the whole list and then this loop scans it again. Adding "a"
            // when "a" is already there leaves one entry with Frequency 2.
            if (ContainsAlready(p))
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Text == p)
                    {
                        list[i].Increment();
                    }
                }
                return;
            }
            else
            {
                list.Add(new WordFrequency(p));
            }
        }

        /// <summary>
        /// すでに登録されているかを判定するメソッドです。
        /// </summary>
        /// <param name="p">判定する文字</param>
        /// <returns>登録されているかの可否</returns>
        public bool ContainsAlready(string p)
        {
            var flag = false;
            foreach (var item in list)
            {
                if (item.Text == p)
                    flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Enumeratorを取得するメソッドです。
        /// </summary>
        /// <returns>Enumerator</returns>
        public IEnumerator<WordFrequency> GetEnumerator()
        {
            for (int i = 0; i < list.Count; i++)
                yield return list[i];
        }

        /// <summary>
        /// 頻度順にソートするメソッドです。
        /// </summary>
        public void SortByFrequency()
        {
            // Negating CompareTo gives descending order, highest count first. List.Sort is not
            // stable, so words with equal counts may swap places.
            list.Sort((a, b) => { return -a.Frequency.CompareTo(b.Frequency); });
        }

        /// <summary>
        /// 単語順にソートするメソッドです。
        /// </summary>
        public void SortByWord()
        {
            // Sorts by text length, longest first, not alphabetically. Words of equal length end
            // up in no fixed order.
            list.Sort((a, b) => { return -a.Text.Length.CompareTo(b.Text.Length); });
        }

        /// <summary>
        /// 文字と頻度の配列を返すメソッドです。
        /// </summary>
        /// <returns>文字と頻度の配列</returns>
        public string[,] GetListArray()
        {
            // Row i holds the word in column 0 and its count as text in column 1, in the current
            // list order. An empty list gives an array with zero rows and two columns.
            var Words = list.Count();
            string[,] listArray = new string[Words, 2];
            for (int i = 0; i < Words; i++)
            {
                listArray[i, 0] = list[i].Text;
                listArray[i, 1] = list[i].Frequency.ToString();
            }
            return listArray;
        }

        /// <summary>
        /// 最大の単語長を返すメソッドです。
        /// </summary>
        /// <returns>単語長</returns>
        public int GetMaxWordLength() => list.Max(_ => _.Text.Length);
    }
}
