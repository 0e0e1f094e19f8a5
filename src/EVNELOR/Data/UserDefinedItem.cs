/*
 * Holds one user-defined entry: its text, a VariousItem possibility level, and alert info that
 * stays null until assigned.
 */
using EVNELOR.Data.Result;

namespace EVNELOR.Data
{
    public class UserDefinedItem
    {
        private string _item;
        private VariousItem.Possibility _possibility;
        private AlertInfo _info = null;

        public string Item
        {
            get => _item;
            set => _item = value;
        }

        public VariousItem.Possibility Possibility
        {
            get => _possibility;
            set => _possibility = value;
        }

        public AlertInfo Info
        {
            get => _info;
            set => _info = value;
        }
    }
}
