/*
 * Adds a test for whether a string begins with any of several prefixes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVNELOR.Activation
{
    public static class StringExtensions
    {
        /// <summary>
        /// An empty items list gives false. A null s throws only if items is non-empty. StartsWith
        /// here is culture-sensitive.
        /// </summary>
        public static bool StartsWithAny(this string s, IEnumerable<string> items) =>
            items.Any(i => s.StartsWith(i));
    }
}
