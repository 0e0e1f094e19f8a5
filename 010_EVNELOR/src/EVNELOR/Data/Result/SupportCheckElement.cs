namespace EVNELOR.Data.Result
{
    /// <summary>
    /// Records where a claim element appears in claims, means and embodiments, and the resulting
    /// check level.
    /// </summary>
    public class SupportCheckElement
    {
        public enum CheckResult
        {
            None,
            MaybeWarning,
            Warning,
            Error,
        }
        public bool ContainsInClaims;
        public bool ContainsInMeans;
        public bool ContainsInEmbodiments;
        public CheckResult Result;
        public string Element = string.Empty;
    }   
}
