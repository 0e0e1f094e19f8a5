using System.Collections.Generic;
using EVNELOR.Data;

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
            // Starts at index 1, so paragraph 0 is never checked, and Current holds the index, not
            // the number found.
            for (var i = 1; i < this._descriptions.ParagraphCount; i++)
            {
                var para = this._descriptions.GetParagraph(i);

                _replace(ref para);

                // A paragraph that is empty after _replace is reported as empty and never parsed.
                if(para.Length < 1)
                {
                    yield return new CheckNumberResult { Current = i, IsEmpty = true };
                    continue;
                }

                var num = _get_paragraph_number(para);

                // int.MinValue is the marker for a paragraph with no readable number.
                if (num == int.MinValue)
                {
                    yield return new CheckNumberResult { Current = i, IsNan = true };
                    continue;
                }

                yield return new CheckNumberResult { Current = i, Number = num };
            }
        }
    }
}
