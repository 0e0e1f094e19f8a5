/*
 * Pairs a string array with a DependType; both are set once in the constructor and read as public
 * readonly fields.
 */
using EVNELOR.Data.Claims;

namespace EVNELOR.Data
{
    public class ListViewItemMock
    {
        public readonly string[] item2;
        public readonly DependType dependType;
        public ListViewItemMock(string[] item2, DependType dependType)
        {
            this.item2 = item2;
            this.dependType = dependType;
        }
    }
}
