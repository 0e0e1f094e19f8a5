/*
 * Contract shared by the search checks: given a config, return the items found.
 */
using System.Collections.Generic;

internal interface SearchBase {
    List<EVNELOR.VariousItem> Search(EvnelorConfig config);
}
