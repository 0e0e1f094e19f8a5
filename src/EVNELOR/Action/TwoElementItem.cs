/*
 * Builds a VariousItem for a finding tied to exactly one paragraph: the single number is wrapped
 * in a one-element list for the base constructor, and the message is written onto Info afterwards.
 */
using System.Collections.Generic;

namespace EVNELOR.Action
{
    /// <summary>
    /// 段落１つの指摘（指摘する語、段落番号、段落の文、メッセージ）
    /// </summary>
    public class TwoElementItem : VariousItem
    {
        /// <param name="item">指摘する語</param>
        /// <param name="paragraphNumber">段落番号</param>
        /// <param name="paragraphText">段落の文</param>
        /// <param name="message">メッセージ</param>
        public TwoElementItem(string item, int paragraphNumber, string paragraphText, string message)
            : base(new List<int>() { paragraphNumber }, item, paragraphText)
        {
            this.Info.Message = message;
        }
    }
}
