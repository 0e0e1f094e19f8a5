using System;
using System.Text.RegularExpressions;

namespace GALNOTO.Auth.GUI.Actions
{
    public static class Validator
    {
        // 英小文字・数字10文字以上の後に有効期限の日付 (yyyyMMdd) が続く (MainViewModel の LicenseKey の属性と同じ)
        private const string LicenseKeyPattern = @"[a-z0-9]{10,}([2-9]\d{3})([01]\d)([0-3]\d)$";

        /// <summary>
        /// ライセンスキーの書式か (RegularExpressionAttribute と同じく文字列全体が一致すること)
        /// </summary>
        public static bool IsLicenseKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }
            var m = Regex.Match(key, LicenseKeyPattern);
            return m.Success && m.Index == 0 && m.Length == key.Length;
        }

        /// <summary>
        /// パスコードとして読めるか (Base64 であること。AuthModel.IsValidPasscode と同じ)
        /// </summary>
        public static bool IsPassCode(string passcode)
        {
            try
            {
                Convert.FromBase64String(passcode);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
