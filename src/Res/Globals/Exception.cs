namespace Res.Globals
{
    /// <summary>
    /// 例外のメッセージ
    /// </summary>
    public static class Exception
    {
        /// <summary>
        /// 起こるはずのない内部の誤り
        /// </summary>
        public static string EssentialError()
        {
            return "内部エラーが発生しました。想定していない状態です。";
        }
    }
}
