using System.Collections.Generic;
using EVNELOR.Data.Descriptions;

namespace EVNELOR.Data
{
    /// <summary>
    ///     日本語の明細書データ
    /// </summary>
    public partial class Description : IDescription
    {
        IEnumerator<string> IEnumerable<string>.GetEnumerator()
        {
            // For English data the English paragraphs are yielded; the Japanese list that follows
            // is empty then, because Initialize splits only Japanese text into it.
            if (IsEnglish)
            {
                for (var i = 0; i < DescriptionEn.ParagraphCount; i++)
                {
                    yield return DescriptionEn.GetParagraph(i);
                }
            }

            for (var i = 0; i < ParagraphCount; i++)
            {
                yield return paragraphList[i];
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<string>)this).GetEnumerator();
        }
    }
}
