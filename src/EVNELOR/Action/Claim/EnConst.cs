namespace EVNELOR.Action.Claim
{
    /// <summary>
    /// 英文の請求項チェックで使う定数
    /// </summary>
    public static class EnConst
    {
        /// <summary>
        /// 英文で「前記」にあたる限定詞
        /// </summary>
        public const string Q_WORD = "said";
    }
}
