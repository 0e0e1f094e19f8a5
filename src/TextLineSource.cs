/*
 * Streams the lines of an optional source first, then this object's own lines.
 */
using System.Collections.Generic;

public partial class TextLineSource : TextSourceBase
{
    private IEnumerable<string> AllLines
    {
        get
        {
            if (HasSource())
            {
                // The source and its count are fetched again on every pass, so the bound follows
                // the current count.
                for (int index = 0; index < GetSource().GetCount(); index++)
                    yield return GetSource().GetLine(index);
            }

            for (int index = 0; index < GetCount(); index++)
                yield return lines[index];

            yield break;
        }
    }
}
