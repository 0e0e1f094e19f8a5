/*
 * Scores how alike two strings are with the Jaro-Winkler measure, from 0 for nothing in common up
 * to 1 for identical non-empty strings. GetJaroResult counts the matching characters within a
 * window, half the out-of-order matches, the shared prefix length and the longer length.
 * GetDistance turns those counts into the Jaro score and adds the Winkler prefix bonus only when
 * that score reaches Threshold.
 */
using System;
using System.Linq;

namespace EVNELOR.Action.SpellCheck
{
    /// <summary>
    /// Jaro-Winkler距離で二つの文字列の近さを求める
    /// </summary>
    public class JaroWinklerDistance : IStringDistance
    {
        #region 二つの文字列の微小な違いがどれくらいか判定

        private static int[] GetJaroResult(string first, string second)
        {
            string target = string.Empty;
            string source = string.Empty;

            // The longer string becomes target; when the lengths are equal, second is the target.
            if (first.Length > second.Length)
            {
                target = first;
                source = second;
            }
            else
            {
                target = second;
                source = first;
            }

            int iLen, j1Len, j2Len, lLen, jLen;

            // 一致とみなす文字の範囲
            int matchRange = Math.Max(target.Length / 2 - 1, 0);

            // The match window is half the longer length minus one, never below zero, so length 6
            // gives 2. Each source index records its matched target index, or -1 if none, and
            // matchFlags keeps a target character from being matched twice.
            var matchIndexes = new int[source.Length];
            for (j2Len = 0; j2Len < matchIndexes.Length; j2Len++) { matchIndexes[j2Len] = -1; }
            var matchFlags = new bool[target.Length];
            iLen = 0;
            // ターゲットと検索対象を比較する
            for (j1Len = 0; j1Len < source.Length; j1Len++)
            {
                // ターゲットの文字
                char c = source[j1Len];
                // 一致とみなす範囲の中でfor文を回す
                {
                    // max is the lower bound and min the exclusive upper bound of the window
                    // around the source position, both clipped to the target.
                    int max = Math.Max(j1Len - matchRange, 0);
                    int min = Math.Min(j1Len + matchRange + 1, target.Length);
                    for (lLen = max; lLen < min; lLen++)
                    {
                        // 一致済みの文字か、異なる文字なら飛ばす
                        if (matchFlags[lLen]) { continue; }
                        if (c != target[lLen]) { continue; }

                        // The first unmatched equal character inside the window is taken.
                        matchIndexes[j1Len] = lLen;
                        matchFlags[lLen] = true;
                        iLen++;
                        break;
                    }
                }
            }
            // The matched characters are gathered twice, once in source order and once in target
            // order; both arrays have length iLen.
            var matched1 = new char[iLen];
            var matched2 = new char[iLen];

            jLen = 0;
            for (j2Len = 0; j2Len < source.Length; j2Len++)
            {
                if (matchIndexes[j2Len] == -1) { continue; }

                matched1[jLen] = source[j2Len];
                jLen++;
            }
            jLen = 0;
            for (lLen = 0; lLen < target.Length; lLen++)
            {
                if (!matchFlags[lLen]) { continue; }

                matched2[jLen] = target[lLen];
                jLen++;
            }

            // Counts positions where the two orders differ, and this count is halved below with
            // integer division. For example, MARTHA against MARHTA gives M A R T H A and M A R H T
            // A: two differences, so one transposition.
            int transpositions = matched1.Where((c, index) => c != matched2[index]).Count();
            int matchedChars = 0;
            // Counts the common prefix over the shorter length, with no upper cap; MARTHA and
            // MARHTA share 3 characters.
            for (int m = 0; m < source.Length; m++)
            {
                if (first[m] != second[m]) { break; }
                matchedChars++;
            }
            // The order is matches, transpositions, prefix length, longer length.
            return new[] { iLen, transpositions / 2, matchedChars, target.Length };
        }

        /// <summary>
        /// 1語から1語の比較　アプリ内で使う
        /// </summary>
        public float GetDistance(string s1, string s2)
        {
            var result = GetJaroResult(s1, s2); // Jaro Result

            float matchingSize = result[0];
            // No matches, including any empty input, returns 0 and avoids dividing by zero.
            if (matchingSize == 0) return 0.0f;
            // For MARTHA and MARHTA, 6 matches and 1 transposition give (6/6 + 6/6 + 5/6) / 3 ≈
            // 0.944.
            float jaro = (matchingSize / s1.Length + matchingSize / s2.Length + (matchingSize - result[1]) / matchingSize) / 3;

            if (jaro < Threshold)
            {
                return jaro;
            }
            else
            {
                // The prefix bonus scale is 0.1 or one over the longer length, whichever is
                // smaller. Continuing the example, 0.944 + 0.1 × 3 × 0.056 ≈ 0.961.
                return jaro + Math.Min(0.1f, 1f / result[3]) * result[2] * (1 - jaro);
            }
        }

        #endregion seido

        #region プロパティ 

        /// <summary>
        /// Defaults to 0.7; scores below it skip the prefix bonus.
        /// </summary>
        private float threshold = 0.7f;

        /// <summary>
        /// Winkler補正を行うしきい値
        /// </summary>
        public float Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }

        #endregion
    }
}
