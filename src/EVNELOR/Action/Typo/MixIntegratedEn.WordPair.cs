/*
 * Reuses the separator, message and pair test of the Japanese MixIntegrated for the English check,
 * so both judge variant pairs the same way.
 */
namespace EVNELOR.Action.Typo
{
    public partial class MixIntegratedEn
    {
        // 区切り・文言・候補の判定は日本語版 MixIntegrated と同じ
        private const string EQUAL_STRING = MixIntegrated.EQUAL_STRING;
        private const string MESSAGE2 = MixIntegrated.MESSAGE2;

        private bool CompareWordPair(ref string main, ref string sub, double threshold)
        {
            return MixIntegrated.CompareWordPair(ref main, ref sub, threshold);
        }
    }
}
