/*
 * Process-wide state shared by every CheckZenki2 instance. It holds the element lists Execute
 * iterates, a combined list used to find related elements, and a record of element and
 * claim-number-set pairs already judged. Callers fill Elements and ElementsUncertainly before
 * checking and call Clear to start over. IsCached and Add take the lock while reading or adding
 * records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EVNELOR.Action.Claim
{

    public static class CheckZenki2Cache
    {
        public static List<string> AllElements
        {
            get
            {
                // The combined list is built on first read and then kept; assigning Elements or
                // ElementsUncertainly later does not rebuild it, but Clear or this setter resets
                // it.
                if (m_AllElements == null)
                {
                    m_AllElements = Elements
                                    .Concat(ElementsUncertainly)
                                    .ToList();
                }
                return m_AllElements;
            }
            set
            {
                m_AllElements = value;
            }
        }

        public static List<string> Elements
        {
            get { return m_Elements; }
            set { m_Elements = value; }
        }

        public static List<string> ElementsUncertainly
        {
            get { return m_ElementsUncertainly; }
            set { m_ElementsUncertainly = value; }
        }


        private static object mLock = new object();

        private static List<CacheEntry> m_cache = new List<CacheEntry>();
        /// <summary>
        /// One record pairs the comma-joined claim-number key with an element name.
        /// </summary>
        private sealed class CacheEntry
        {
            private string m_primaryKey = string.Empty;
            private string m_elementName = string.Empty;

            public string PrimaryKey
            {
                get { return m_primaryKey; }
                set { m_primaryKey = value; }
            }

            public string ElementName
            {
                get { return m_elementName; }
                set { m_elementName = value; }
            }
        }

        private static List<string> m_AllElements = null;
        private static List<string> m_Elements = new List<string>();
        private static List<string> m_ElementsUncertainly = new List<string>();

        /// <summary>
        /// キャッシュを削除
        /// </summary>
        public static void Clear()
        {
            // The lists are emptied in place, so any caller holding a reference to them sees them
            // empty, and AllElements is rebuilt on its next read.
            m_cache.Clear();
            Elements.Clear();
            ElementsUncertainly.Clear();
            m_AllElements = null;
        }

        private static string createKey(IEnumerable<int> nums)
        {
            // Numbers are joined with commas in the given order; for example, [1, 2, 4] gives
            // "1,2,4".
            return string.Join(@"," , nums);
        }

        /// <summary>
        /// 既存判定を行うメソッド
        /// </summary>
        /// <param name="element"></param>
        /// <param name="nums"></param>
        /// <returns></returns>
        public static bool IsCached(string element, IEnumerable<int> nums)
        {
            string primaryKey = createKey(nums);
            lock (mLock)
            {
                // Linear scan; a record counts only if both the key and the element match exactly.
                return m_cache.Any(x => x.PrimaryKey == primaryKey && x.ElementName == element);
            }
        }

        /// <summary>
        /// 追加を行うメソッド
        /// </summary>
        /// <param name="element"></param>
        /// <param name="nums"></param>
        public static void Add(string element, IEnumerable<int> nums)
        {
            var row = new CacheEntry
            {
                PrimaryKey = createKey(nums),
                ElementName = element
            };
            lock (mLock)
            {
                m_cache.Add(row);
            }
        }
    }
}
