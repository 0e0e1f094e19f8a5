/*
 * Builds regex pattern strings for runs of 1 to 4 digit numbers, each followed by a name made of
 * characters other than digits and 。.
 */
namespace EVNELOR.Data
{
    public static class ConstRegex2
    {
        public static string searchException = @"\d{4}-\d{6}";

        public static string SymbolRaw = @"((?<Symbol>[0-9]{1,4})\s*(?<Name>[^0-9。]+)、?(、?\s?)*)";
        public static string Name
        {
            get
            {
                // Name and Symbol each require one or more SymbolRaw pairs after their leading
                // group.
                return @"(?<Name>[^0-9。]+)" + SymbolRaw + @"+";
            }
        }
        public static string Symbol
        {
            get
            {
                return @"(?<Symbol>[0-9]{1,4})\s*" + SymbolRaw + @"+";
            }
        }
    }
}
