/*
 * CheckResult pairs a checked element with its comment, both fixed by the constructor.
 * CheckResultList collects these in the order they are added, exposes its live list, enumerates
 * the results as untyped objects, and joins them into one text with one line per result.
 */
using System.Collections;
using System.Collections.Generic;

namespace EVNELOR.Data
{
    /// <summary>
    /// チェック結果クラス
    /// </summary>
    public class CheckResult
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckResult(string element, string comment)
        {
            // Has no public setters, so a result cannot change after construction.
            SetElement(element);
            SetComment(comment);
        }

        /// <summary>
        /// チェック対象要素
        /// </summary>
        private string _Element;
        /// <summary>
        /// チェック対象要素を取得
        /// </summary>
        public string Element { get
            {
                return _Element;
            }
        }
        /// <summary>
        /// チェック対象要素を設定
        /// </summary>
        private void SetElement(string value)
        {
            _Element = value;
        }

        /// <summary>
        /// チェック結果
        /// </summary>
        private string _Comment;
        /// <summary>
        /// チェック結果を取得
        /// </summary>
        public string Comment { get
            {
                return _Comment;
            }
        }
        /// <summary>
        /// チェック結果を設定
        /// </summary>
        private void SetComment(string value)
        {
            _Comment = value;
        }
    }

    /// <summary>
    /// チェック結果リスト
    /// </summary>
    public class CheckResultList : IEnumerable
    {
        /// <summary>
        /// チェック結果リスト
        /// </summary>
        private List<CheckResult> _List = new List<CheckResult>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CheckResultList()
        {
        }

        /// <summary>
        /// チェック結果リスト
        /// </summary>
        public List<CheckResult> List { get
            {
                // Returns the internal list itself, so items added through it also appear in
                // enumeration and in ToBulkString.
                return _List;
            }
        }
        /// <summary>
        /// チェック結果リストにCheckResultを追加
        /// </summary>
        public void Add(CheckResult result)
        {
            _List.Add(result);
        }
        /// <summary>
        /// チェック結果リストにstringを追加
        /// </summary>
        public void Add(string element, string comment)
        {
            // Wraps the pair in a new CheckResult, which gives the same result as the other Add.
            CheckResult result = new CheckResult(element, comment);
            _List.Add(result);
        }

        /// <summary>
        /// チェック結果の列挙子を取得
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // The non-generic enumerator yields object, so a typed foreach variable performs a
            // cast. Changing the list during enumeration makes the List enumerator throw.
            foreach (CheckResult result in _List)
                yield return result;
        }

        /// <summary>
        /// 一つのstringに結合する
        /// </summary>
        public string ToBulkString()
        {
            string retStr = string.Empty;
            // For ("A","x") and ("B","y") the result is "A：x\r\nB：y\r\n", with a line break after
            // the last entry too. An empty list gives an empty string.
            _List.ForEach(n => retStr += n.Element + "：" + n.Comment + "\r\n");
            return retStr;
        }
    }
}
