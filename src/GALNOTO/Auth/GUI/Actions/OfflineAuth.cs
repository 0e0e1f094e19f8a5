using System;
using System.Text;
using EVNELOR.Activation;
using GALNOTO.Auth.GUI.Models;
using GALNOTO.Auth.Properties;
using GALNOTO.Models.Data;

namespace GALNOTO.Auth.GUI.Actions
{
    /// <summary>
    /// オフライン認証 (WPF 版 AuthModel.CreateOffilineAuthCode / ActivateByPassCode と同じ手順)。
    /// 認証コードをポータルで交換したパスコード (ライセンス情報の JSON を Base64 にしたもの) で認証する。
    /// </summary>
    public class OfflineAuth
    {
        private readonly string licenseKey;

        public OfflineAuth(string licenseKey)
        {
            this.licenseKey = licenseKey;
        }

        /// <summary>
        /// オフライン認証用の認証コード: キー、EVNELOR ID、コンピューター名を Base64 にしたもの
        /// </summary>
        public string CreateOffilineAuthCode()
        {
            var message = $"key:{licenseKey}\nid:{EvnelorID.CreateEvnelorIDOriginal()}\ndisk:{Environment.MachineName}\n";
            var bytes = Encoding.UTF8.GetBytes(message);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// パスコードを読み、ライセンスコードの検証に通ったときだけ設定に保存する
        /// </summary>
        public AuthResponse ActivateByPassCode(string passcode)
        {
            Activate4fugo2Response data;
            try
            {
                var bytes = Convert.FromBase64String(passcode);
                data = Activate4fugo2Response.Parse(Encoding.UTF8.GetString(bytes));
            }
            catch
            {
                data = new Activate4fugo2Response();
            }
            if (data.LicenseCode1 == null)
            {
                return new AuthResponse { IsSuccess = false, ErrorMessage = Resources.AuthModel_ActivateByPassCode__詳細情報が壊れています_, A4f2Response = data };
            }
            OnlineAuth.SaveLicense(data, licenseKey.Trim());
            return new AuthResponse
            {
                IsSuccess = true,
                ErrorMessage = string.Format(Resources.AuthModel_ActivateByPassCode_有効期限は_0_です, data.ExpireDate),
                A4f2Response = data
            };
        }
    }
}
