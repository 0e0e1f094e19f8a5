/*
 * Holds the abstract text taken from a Description and cuts the problem, means and
 * representative-figure sections out of it by their marker keywords. The constructor sets every
 * value once, and afterwards the properties are read-only. Count gives the length of problem plus
 * means in text elements.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVNELOR.Data
{
    /// <summary>
    /// 要約情報クラス
    /// </summary>
    public class Abstract
    {
        /// <summary>
        /// 要約のdescriptionファイル
        /// </summary>
        private Description description;
        /// <summary>
        /// 要約の本文
        /// </summary>
        private string _Text;
        /// <summary>
        /// 課題
        /// </summary>
        private string _Problem;
        /// <summary>
        /// 解決手段
        /// </summary>
        private string _Mean;
        /// <summary>
        /// 要約の題材となる図（e.g., 図3）
        /// </summary>
        private string _FigNumber;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Abstract(Description description)
        {
            this.description = description;
            // Text is set before the three extracts because each of them reads it.
            SetText(this.description.Abstract);
            // The keywords already include the corner brackets.
            SetProblem(extract(Text, @"「課題」"));
            SetMean(extract(Text, @"「解決手段」"));
            SetFigNumber(extract(Text, @"「代表図」"));
        }

        /// <summary>
        /// 要約の本文
        /// </summary>
        public string Text { get
            {
                return _Text;
            }
        }
        private void SetText(string value)
        {
            _Text = value;
        }

        /// <summary>
        /// 課題
        /// </summary>
        public string Problem { get
            {
                return _Problem;
            }
        }
        private void SetProblem(string value)
        {
            _Problem = value;
        }

        /// <summary>
        /// 解決手段
        /// </summary>
        public string Mean { get
            {
                return _Mean;
            }
        }
        private void SetMean(string value)
        {
            _Mean = value;
        }

        /// <summary>
        /// 要約の題材となる図（e.g., 図3）
        /// </summary>
        public string FigNumber { get
            {
                return _FigNumber;
            }
        }
        private void SetFigNumber(string value)
        {
            _FigNumber = value;
        }

        public int Count { get
            {
                return Length();
            }
        }
        private int Length()
        {
            // Problem and Mean are never null here because extract returns an empty string when no
            // marker is found. StringInfo counts a surrogate pair or a combining sequence as one
            // element. "**" and half-width spaces are removed before counting.
            StringInfo si = new StringInfo((Problem + Mean).Replace("**", string.Empty).Replace(" ", String.Empty));
            return (si.LengthInTextElements);
        }

        private string extract(string source, string keyword)
        {
            // A null source makes Contains throw here. When the keyword followed by も is missing,
            // the result is an empty string.
            if (source.Contains(keyword + "も"))
            {
                Regex regex = new Regex(keyword + "も");
                // Element 1 is the text between the first and the second occurrence of the marker,
                // or up to the end when it occurs only once.
                string temp = regex.Split(source)[1];
                Regex regex2 = new Regex(keyword + "およそ\\d+字から");
                if (regex2.IsMatch(temp))
                {
                    // Cuts the section before a following marker plus "およそN字から", e.g.
                    // "「課題」およそ50字から".
                    temp = regex2.Split(temp)[0];
                }
                return temp;
            }
            return string.Empty;
        }
    }
}
