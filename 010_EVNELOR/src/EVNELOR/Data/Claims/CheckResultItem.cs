namespace EVNELOR.Data.Claims
{
    /// <summary>
    /// Pairs a header title with its result list.
    /// </summary>
    public class CheckResultItem
    {
        public string headerTitle;
        public CheckResultList CheckResultList;
    }
}
