/*
 * Extension that tells whether a sequence has at least one element, using Any.
 */
using System.Linq;

public static class EnumerableExtensions
{
    /// <summary>要素が 1 つでもあるか</summary>
    public static bool HasElement<T>(this System.Collections.Generic.IEnumerable<T> source)
    {
        return source.Any();
    }
}
