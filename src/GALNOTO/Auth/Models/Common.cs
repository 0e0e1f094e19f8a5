using System;

namespace GALNOTO.Auth.Models
{
    public static class Common
    {
        /// <summary>
        /// ライセンスコードのハッシュに使う有効期限の文字列 (yyyyMMdd、EVNELOR.Activation.Data.Response の SERIALIZE、Activate4fugo2Response の H と同じ)。
        /// </summary>
        public static string ExpireDateToString(DateTime expireDate)
        {
            return expireDate.ToString("yyyyMMdd");
        }
    }
}
