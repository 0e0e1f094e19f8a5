/*
 * Holds one extracted item for display. It carries the item text, a display name, the paragraphs
 * where it was found, and either up to three option strings or an error possibility with alert
 * details. Each constructor fills only its own subset of these. Option values stay null unless
 * passed, and Info stays a fresh AlertInfo unless a non-null one is given.
 */
using System.Collections.Generic;
using EVNELOR.Data.Result;

namespace EVNELOR
{
    public class VariousItem
    {

        public VariousItem(List<int> paragraphNumbers, string item)
        {
            // The list is stored as passed, not copied, so later changes by the caller show here.
            this.ParagraphNumbers = paragraphNumbers;
            this.Item = item;
            this.DisplayName = item;
        }

        public VariousItem(List<int> paragraphNumbers, string item, string option1)
        {
            this.ParagraphNumbers = paragraphNumbers;
            this.Item = item;
            this.DisplayName = item;
            this.Option1 = option1;
        }


        /// <summary>
        /// Unlike the other options, option3 defaults to an empty string rather than null.
        /// </summary>
        public VariousItem(List<int> paragraphNumbers, string item, string option1, string option2, string option3 = "")
        {
            this.Item = item;
            this.DisplayName = item;
            this.ParagraphNumbers = paragraphNumbers;
            this.Option1 = option1;
            this.Option2 = option2;
            this.Option3 = option3;
        }

        public VariousItem(List<int> paragraphNumbers, string item, string displayName, Possibility possibility, AlertInfo info = null)
        {
            this.ParagraphNumbers = paragraphNumbers;
            this.Item = item;
            this.DisplayName = displayName;
            this.ErrorPossibility = possibility;

            // A null argument keeps the default AlertInfo, so Info itself is never null after
            // construction.
            if(info != null)
                this.Info = info;

        }

        /// <summary>
        /// 抽出アイテムの注意事項
        /// </summary>
        public AlertInfo Info { get; set; } = new AlertInfo();

        /// <summary>
        /// 発火の確度
        /// </summary>
        public Possibility ErrorPossibility { get; set; }

        /// <summary>
        /// 抽出箇所の段落番号
        /// </summary>
        public List<int> ParagraphNumbers { get; }

        /// <summary>
        /// 抽出アイテム
        /// </summary>
        public string Item { get; }

        /// <summary>
        /// 表示名
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// クリック時の選択テキスト、置換対象テキスト
        /// </summary>
        public string Option1 { get; }

        public string Option2 { get; }

        public string Option3 { get; }

        public enum Possibility
        {
            /// <summary>
            /// Declared lowest first, so the numeric values are Low 0, Normal 1 and High 2.
            /// </summary>
            Low,
            Normal,
            High
        }
    }
}
