/*
 * Holds one symbol with its name and the figure numbers it appears in. It also exposes a
 * half-width form of the symbol that is computed on first read and then cached for the matching
 * code that compares half-width forms.
 */
using System.Collections.Generic;

namespace GALNOTO.EVNELOR.IPC.Model
{
    public class SymbolItem
    {
        /// <summary>
        /// A null value means the half-width form has not been computed yet; SymbolHankaku fills it
        /// on first read.
        /// </summary>
        private string? _SymbolHankaku = null;
        
        private string _Symbol = string.Empty;
        private string _SymbolName = string.Empty;
        /// <summary>
        /// Starts as an empty list rather than null; the setter replaces it with whatever list is
        /// given.
        /// </summary>
        private List<string> _FigureNumbers = new List<string>();

        public SymbolItem()
        {

        }

        public string Symbol
        {
            get { return _Symbol; }
            set { _Symbol = value; }
        }
        public string SymbolName
        {
            get { return _SymbolName; }
            set { _SymbolName = value; }
        }

        public List<string> FigureNumbers
        {
            get { return _FigureNumbers; }
            set { _FigureNumbers = value; }
        }

        public string SymbolHankaku
        {
            get
            {
                // Computed once from the Symbol value current at first read, then reused on every
                // later read.
                if (_SymbolHankaku == null)
                {
                    _SymbolHankaku = CSharp.Japanese.Kanaxs.Kana.ToHankaku(this.Symbol);
                }
                return _SymbolHankaku;
            }
        }
    }
}
