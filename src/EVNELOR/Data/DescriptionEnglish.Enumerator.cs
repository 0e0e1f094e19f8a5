/*
 * Lets the English description be enumerated directly as its Body strings, in Body's order. The
 * non-generic enumerator delegates to the generic one, so both yield the same sequence.
 */
using System.Collections.Generic;
using EVNELOR.Data.Descriptions;

namespace EVNELOR.Data
{
    /// <summary>
    ///     英語の明細書データ
    /// </summary>
    public partial class DescriptionEnglish : IDescription
    {
        IEnumerator<string> IEnumerable<string>.GetEnumerator()
        {
            // The using block disposes Body's enumerator even when the caller stops early.
            using (var itr = this.Body.GetEnumerator())
            {
                while (itr.MoveNext())
                {
                    yield return itr.Current;
                }
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<string>)this).GetEnumerator();
        }
    }
}
