/*
 * Holds one search-history entry: the keyword, the search type and a fixed flag.
 */
using EVNELOR.Action.SpellCheck;

namespace EVNELOR.Data {
    public struct SearchHistory {
        public string Keyword;
        public Action.SearchWord.SearchType Type;
        public bool IsFixed;
    }
}
