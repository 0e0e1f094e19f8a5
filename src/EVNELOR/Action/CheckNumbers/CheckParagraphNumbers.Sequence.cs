/*
 * Walks the description's paragraphs from index 1 upward and lazily yields one result per
 * paragraph: empty, unreadable number, or the parsed number. Tags and whitespace are stripped
 * first, so a paragraph holding only markup counts as empty. The number is located with
 * regNumber_, then regNumberReferece_ matches and the paragraph-number label are removed. Only an
 * all-digit remainder is converted; anything else comes back as int.MinValue, which marks the
 * paragraph as unreadable.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EVNELOR.Data;
using EVNELOR.Extensions;

namespace EVNELOR.Action.CheckNumbers
{
    /// <summary>
    ///     明細書の段落番号のチェック
    ///     明細書の段落番号の連番のチェックを行います
    /// </summary>
    public partial class CheckParagraphNumbers
    {
        /// <summary>
        ///     段落番号の連番チェックをする
        /// </summary>
        public IEnumerable<CheckNumberResult> _exec_numbers()
        {
            // Index 0 is never checked, so the first result always has Current = 1.
            for (var i = 1; i < this.description_.ParagraphCount; i++)
            {
                var para = this.description_.GetParagraph(i);

                _replace(ref para);

                if(para.Length < 1)
                {
                    yield return new CheckNumberResult { Current = i, IsEmpty = true };
                    continue;
                }

                var num = _get_paragraph_number(para);

                // int.MinValue is the sentinel from _get_paragraph_number for "no usable number".
                if (num == int.MinValue)
                {
                    yield return new CheckNumberResult { Current = i, IsNan = true };
                    continue;
                }

                yield return new CheckNumberResult { Current = i, Number = num };
            }
        }

        private static readonly Regex regNoise_ = new Regex(@"<[^>]*>|\s");

        /// <summary>
        ///     段落からタグと空白を取り除く（空の段落を見分けるため）
        /// </summary>
        private static void _replace(ref string para)
        {
            para = regNoise_.Replace(para, string.Empty);
        }

        /// <summary>
        ///     段落番号を返す。読めないときは int.MinValue
        /// </summary>
        private static int _get_paragraph_number(string para)
        {
            var m = regNumber_.Match(para);
            if (!m.Success)
            {
                return int.MinValue;
            }
            var value = regNumberReferece_.Replace(m.Value, string.Empty)
                            .Replace(ErrorMessages.TypeString_CheckNumber_ParagraphNumber, string.Empty);
            // A remainder that is empty or holds any non-digit fails the anchored pattern and
            // returns int.MinValue instead of reaching ToInt.
            return Regex.IsMatch(value, @"^\d+$") ? value.ToInt() : int.MinValue;
        }
    }
}
