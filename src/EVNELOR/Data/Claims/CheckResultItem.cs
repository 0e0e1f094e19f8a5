namespace EVNELOR.Data.Claims
{
    /// <summary>
    /// Pairs a header title with its result list.
    /// </summary>
    public class CheckResultItem
    {
        public string headerTitle;
        public CheckResultList CheckResultList;

        /// <summary>
        /// True when the result list has entries.
        /// </summary>
        public bool containsError => CheckResultList != null && CheckResultList.List.Count > 0;
    }
}
