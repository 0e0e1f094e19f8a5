/*
 * Turns the Levenshtein edit distance into a similarity from 0 to 1: one minus the distance
 * divided by the longer length. The distance comes from the usual dynamic-programming table, kept
 * as two rows that are swapped after each character of the other string.
 */
using System;
using System.Linq;

namespace EVNELOR.Action.SpellCheck
{
    /// <summary>
    /// Levenshtein距離で二つの文字列の近さを求める
    /// </summary>
    public class LevenshteinDistance : IStringDistance
    {
        /// <summary>
        /// LevensheinDistance検索をします
        /// </summary>
        public float GetDistance(string target, string other)
        {
            int n;                               // length of s
            int m;                               // length of t
            int[] p;                           // 'previous' cost array, horizontally
            int[] d;                           // cost Count'current' cost array

            // 変換後
            char[] charA = target.ToCharArray();
            m = charA.Length;
            p = new int[m + 1];
            d = new int[m + 1];
            var otherCopyChars = other.ToCharArray();
            int otherCopyLen = otherCopyChars.Length;
            // Two empty strings count as identical and give 1; one empty string gives 0.
            if (m == 0 || otherCopyLen == 0)
            {
                return m == otherCopyLen ? 1f : 0f;
            }
            // 列の指数
            for (n = 0; n <= m; n++) { p[n] = n; }
            // The previous row starts as 0..m, the cost of building each target prefix from
            // nothing. Each outer step handles one character of other and starts its row with the
            // length of other consumed so far.
            for (int otherCopyCount = 1; otherCopyCount <= otherCopyLen; otherCopyCount++)
            {
                char otherCopy = otherCopyChars[otherCopyCount - 1];
                d[0] = otherCopyCount;
                for (n = 1; n <= m; n++)
                {
                    int otherCopySp = charA[n - 1] == otherCopy ? 0 : 1;
                    // Takes the cheapest of insertion, deletion and substitution, where
                    // substitution is free when the characters are equal.
                    d[n] = Math.Min(Math.Min(d[n - 1] + 1, p[n] + 1), p[n - 1] + otherCopySp);
                }
                // After the swap p holds the row just finished, so p[m] ends as the full distance.
                var temp = p;
                p = d;
                d = temp;
            }

            // For example, kitten and sitting have distance 3 and longer length 7, giving 1 - 3/7
            // ≈ 0.571.
            return 1.0f - (float)p[m] / Math.Max(other.Length, charA.Length);
        }
    }
}
