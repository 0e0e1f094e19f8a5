using System;
using System.Net.Http;
using System.Threading.Tasks;
using EVNELOR.Activation;
using GALNOTO.Auth.GUI.Models;
using GALNOTO.Auth.Models;
using GALNOTO.Auth.Models.Models.WebAPI;
using GALNOTO.Auth.Properties;
using GALNOTO.Models.Data;
using License = GALNOTO.Config.SubConfig.License;

namespace GALNOTO.Auth.GUI.Actions
{
    /// <summary>
    /// オンライン認証 (WPF 版 AuthModel.ActivateAsync / ActivateOnlyV3Async と同じ手順)。
    /// サーバーとの通信は LicenseServer と RemoteFetcher (既定のプロキシ設定を使う共有クライアント) が行う。
    /// </summary>
    public class OnlineAuth
    {
        private readonly string licenseKey;

        public OnlineAuth(string licenseKey, HttpClientFactory factory)
        {
            this.licenseKey = licenseKey;
        }

        /// <summary>
        /// ライセンスキーと EVNELOR ID でライセンスサーバーに認証し、通ればライセンス情報を ID で取得する
        /// </summary>
        public async Task<AuthResponse> ActivateAsync()
        {
            var message = $"key={licenseKey}\n&id={EvnelorID.CreateEvnelorIDOriginal()}\n&disk={Environment.MachineName}\n";
            try
            {
                await LicenseServer.Activate(message);
            }
            catch (HttpRequestException ex)
            {
                return new AuthResponse { IsSuccess = false, ErrorMessage = ex.Message };
            }
            return await ActivateByIdAsync();
        }

        /// <summary>
        /// EVNELOR ID だけでライセンス情報を取得する。ライセンスコードの検証に通ったときだけ成功で、設定に保存する。
        /// </summary>
        public async Task<AuthResponse> ActivateByIdAsync()
        {
            try
            {
                if (!await RemoteFetcher.CheckAsync())
                {
                    return new AuthResponse { IsSuccess = false, ErrorMessage = $"{Settings.Default.ActivateEvnelorUrlBase}へのHTTPSポート(443)が応答できませんでした。" };
                }
                var ponumStr = await RemoteFetcher.FetchAsync(EvnelorID.CreateEvnelorIDOriginal(), "register");
                var ponumJson = Utf8Json.JsonSerializer.Deserialize<dynamic>(ponumStr);
                string errMsg = ponumJson["errormessage"];
                if (errMsg == "New port not be assigned.")
                {
                    return new AuthResponse { IsSuccess = false, ErrorMessage = "認証用ポートの上限を超過しました。Example Supportまでお問い合わせください" };
                }
                var response = Activate4fugo2Response.Parse(ponumStr);
                if (response.LicenseCode1 == null)
                {
                    // ライセンス情報がない、または検証に通らない
                    return new AuthResponse { IsSuccess = false, ErrorMessage = errMsg };
                }
                SaveLicense(response, licenseKey);
                return new AuthResponse { IsSuccess = true, ErrorMessage = errMsg, A4f2Response = response };
            }
            catch (HttpRequestException ex)
            {
                return new AuthResponse { IsSuccess = false, ErrorMessage = ex.Message };
            }
        }

        /// <summary>
        /// 検証済みのライセンス情報を設定に書いて保存する (AuthModel.setLicenseConfigFile と同じ項目)
        /// </summary>
        internal static void SaveLicense(Activate4fugo2Response response, string licenseKey)
        {
            var config = SharedState.Config;
            var license = config.LicenseConfig;
            license.ExpireDate = response.ExpireDate;
            license.ProEnabled = response.ProEnabled;
            license.RewriteEnabled = response.RewriteEnabled;
            license.FigEnabled = response.FigEnabled;
            license.FigPlan = (License.FigPlanName)response.Flag.FigPlanCode;
            license.RCToolsEnabled = response.RCToolsEnabled;

            license.LicenseCode = response.LicenseCode1;
            license.LicenseCode2 = response.LicenseCode2;

            // ID だけの認証ではキーがないので、保存済みのキーを残す
            if (!string.IsNullOrEmpty(licenseKey))
            {
                license.LicenseKey = licenseKey;
            }

            config.UseLicense = true;
            config.Save();
        }
    }
}
