namespace GALNOTO.EVNELOR.Model.Action.Claim
{
    using System.Collections.Generic;
    using System.Linq;

    public static class PickupClaimElementsCommon
    {
        /// <summary>
        /// Same referring words as Confirm前記 plus one more form, as a regex alternation group.
        /// </summary>
        public static readonly string regex前記 = @"(前記|この|当該|その|上″記)";
        public static readonly List<string> SpecialModifiers = new List<string> { "すべて", "いずれか", "3Dの", "第1", "第2", "最小の", "複数の" };

        /// <summary>
        /// 複数の
        /// </summary>
        public static string regex複数の
        {
            // Modifiers are joined unescaped, so any entry with regex metacharacters changes the
            // pattern.
            get { return @"(" + string.Join("|", SpecialModifiers) + @")"; }
        }
    }
}
