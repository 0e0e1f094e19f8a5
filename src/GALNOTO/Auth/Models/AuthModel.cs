/*
 * Manages license activation state for a view model and keeps it in reactive properties. The
 * constructor links LicenseKey and EvnelorId so that OffilineAuthCode is rebuilt whenever either
 * changes, then loads the stored key from license.json. Online activation first calls
 * ActivateV4Async; only if that sets IsSuccess does it call ActivateV3Async, whose parsed response
 * is written to license.json. Offline activation instead decodes a Base64 PassCode into the same
 * response type. Every path reports through IsSuccess and Info, and successful or finished runs
 * set ActivationDone.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;
using Prism.Mvvm;
using GALNOTO.Auth.Properties;
using GALNOTO.Config;
using GALNOTO.Models.Data;
using Reactive.Bindings;
using Utf8Json;

namespace GALNOTO.Auth.Models
{
    public class AuthModel : BindableBase
    {
        public AuthModel()
        {
            // ライセンスコードの値は、EvnelorIdにライセンスコードとFugoIDを足して認証コードを生成する。
            Observable.CombineLatest(new IObservable<string>[] { LicenseKey, EvnelorId }, evnelorId2licenseKey)
                         .Subscribe(setOffineAuthCode);

            // EvnelorId is set before LicenseKey is loaded, so the combined stream fires once per
            // assignment and ends holding the code for the stored key and this ID.
            EvnelorId.Value = SaltProvider.GetEvnelorId2();

            //ライセンスファイル設定値
            Config.Config.ConfigFilePath = string.Format(@"{0}{1}", Config.Config.GetSettingPath(), "\\license.json");
            //ライセンスコードを保存したファイルから設定を読み込む
            var config = Config.Config.Load();
            config.Save();

            LicenseKey.Value = config.LicenseConfig.LicenseKey;
        }

        /// <summary>
        /// ライセンスコード
        /// </summary>
        public ReactiveProperty<string> LicenseKey { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// ID
        /// </summary>
        public ReactiveProperty<string> EvnelorId { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// オフライン認証用の認証コード
        /// </summary>
        public ReactivePropertySlim<string> OffilineAuthCode { get; set; } = new ReactivePropertySlim<string>();

        /// <summary>
        /// オフライン認証用のパスワード
        /// </summary>
        public ReactiveProperty<string> PassCode { get; set; } = new ReactiveProperty<string>();

        /// <summary>
        /// 認証結果
        /// </summary>
        public ReactivePropertySlim<bool> IsSuccess { get; private set; } = new ReactivePropertySlim<bool>(false);

        /// <summary>
        /// 認証結果メッセージ
        /// </summary>
        public ReactivePropertySlim<string> Info { get; private set; } = new ReactivePropertySlim<string>();

        /// <summary>
        /// 認証処理が終わったか否か
        /// </summary>
        public ReactivePropertySlim<bool> ActivationDone { get; private set; } = new ReactivePropertySlim<bool>(false);

        /// <summary>
        /// The result is the UTF-8 bytes of three lines (key, id and this machine's name) as
        /// Base64, so the same key and id give a different code on another machine.
        /// </summary>
        public string CreateOffilineAuthCode(string key, string id)
        {
            // A verbatim string, so the line breaks in the text are the file's own; for key "K",
            // id "I" and machine "PC" the lines are "key:K", "id:I" and "disk:PC".
            var message = $@"key:{key}
id:{id}
disk:{Environment.MachineName}
";
            var bytes = Encoding.UTF8.GetBytes(message);


            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// オンライン認証処理
        /// </summary>
        /// <returns></returns>
        public async Task ActivateAsync()
        {
            // EVNELORBaseも使用して試行
            await ActivateV4Async();

            // ActivateV3Async overwrites IsSuccess and Info, so after this call they show the V3
            // result, not the V4 one.
            if (IsSuccess.Value)
            {
                var response = await ActivateV3Async();
                setLicenseConfigFile(response);
            }
            // Set whether activation succeeded or not; it marks only that the attempt ended.
            ActivationDone.Value = true;
        }

        /// <summary>
        /// オンライン認証処理（dpcserverV3)
        /// </summary>
        /// <returns></returns>
        public async Task ActivateOnlyV3Async()
        {
            var response = await ActivateV3Async();
            setLicenseConfigFile(response);
            ActivationDone.Value = true;
        }

        /// <summary>
        /// Copies the expiry date, feature flags and both license codes from the response, plus the
        /// current LicenseKey, into license.json and turns UseLicense on.
        /// </summary>
        private void setLicenseConfigFile(Activate4fugo2Response response)
        {
            // Configを読み込み.
            Config.Config.ConfigFilePath = string.Format(@"{0}{1}", Config.Config.GetSettingPath(), "\\license.json");
            var config = Config.Config.Load();

            var license = config.LicenseConfig;
            license.ExpireDate = response.ExpireDate;
            license.ProEnabled = response.ProEnabled;
            license.RewriteEnabled = response.RewriteEnabled;
            license.FigEnabled = response.FigEnabled;
            license.RCToolsEnabled = response.RCToolsEnabled;

            license.LicenseCode = response.LicenseCode1;
            license.LicenseCode2 = response.LicenseCode2;

            license.LicenseKey = LicenseKey.Value;

            config.UseLicense = true;
            config.Save();
        }

        /// <summary>
        /// オンライン認証処理（EVNELORBase)
        /// </summary>
        /// <returns></returns>
        public async Task ActivateV4Async()
        {
            if (!networkAvailable())
                return;
            var machineName = Environment.MachineName;
            // The key, ID and machine name each go on their own line, joined with "&" prefixes.
            var message = $@"key={LicenseKey.Value}
&id={EvnelorId.Value}
&disk={machineName}
";
            try
            {
                // Only HttpRequestException is caught here; any other exception from the server
                // call reaches the caller with IsSuccess unchanged.
                await LicenseServer.Activate(message);
                IsSuccess.Value = true;
            }
            catch (HttpRequestException ex)
            {
                IsSuccess.Value = false;
                Info.Value = ex.Message;
            }
        }

        /// <summary>
        ///  EVNELORBaseサーバのdpcserverV3 を使用してライセンス認証
        /// </summary>
        /// <returns></returns>
        public async Task<Activate4fugo2Response> ActivateV3Async()
        {
            if (!networkAvailable())
                return new Activate4fugo2Response();

            // Despite its name, the value is a yes/no answer; when false, no request is sent and
            // an empty response is returned.
            var portNumber = await RemoteFetcher.CheckAsync();
            if (!portNumber)
            {
                IsSuccess.Value = false;
                Info.Value = $"{Settings.Default.ActivateEvnelorUrlBase}へのHTTPSポート(443)が応答できませんでした。";
                return new Activate4fugo2Response();
            }
            // ポート番号を取得
            try
            {
                var ponumStr = await RemoteFetcher.FetchAsync(EvnelorId.Value, "register");
                var ponumJson = Utf8Json.JsonSerializer.Deserialize<dynamic>(ponumStr);
                string errMsg = ponumJson["errormessage"];
                // Any errormessage other than the no-port message counts as success and is shown
                // to the user as is.
                if (errMsg != "New port not be assigned.")
                {
                    IsSuccess.Value = true;
                    Info.Value = $"{errMsg}";
                }
                else
                {
                    IsSuccess.Value = false;
                    Info.Value = "認証用ポートの上限を超過しました。Example Supportまでお問い合わせください";
                }
                // The raw JSON is parsed a second time into the typed response; errors from either
                // parse are not caught here.
                var response = Activate4fugo2Response.Parse(ponumStr);
                return response;
            }
            catch (HttpRequestException ex)
            {
                IsSuccess.Value = false;
                Info.Value = ex.Message;
                return new Activate4fugo2Response();
            }
        }

        /// <summary>
        /// オフライン認証用のパスコードを確認する
        /// </summary>
        /// <param name="passcode"></param>
        /// <returns></returns>
        public bool IsValidPasscode(string passcode)
        {
            var encoding = Encoding.UTF8;
            try
            {
                // Null or non-Base64 input throws and gives false; the decoded text is not checked
                // further.
                var bytes = Convert.FromBase64String(passcode);
                var result = encoding.GetString(bytes);

                return true;
            }
            catch
            {

                return false;
            }
        }

        /// <summary>
        /// オフライン認証を行う
        /// </summary>
        public void ActivateByPassCode()
        {
            var passcode = PassCode.Value;
            var encoding = Encoding.UTF8;
            try
            {
                var bytes = Convert.FromBase64String(passcode);
                var response = encoding.GetString(bytes);

                // The decoded text must be in the same format as the V3 server reply.
                var data = Activate4fugo2Response.Parse(response);
                setLicenseConfigFile(data);
                IsSuccess.Value = true;
                Info.Value = string.Format(Resources.AuthModel_ActivateByPassCode_有効期限は_0_です, data.ExpireDate);
                ActivationDone.Value = true;
            }
            catch
            {
                // Any failure, including one while saving the config, is replaced by this single
                // exception, and ActivationDone stays unchanged.
                throw new Exception(Resources.AuthModel_ActivateByPassCode__詳細情報が壊れています_);
            }
        }

        /// <summary>
        /// インターネット接続ができるかを判定します
        /// </summary>
        /// <returns>true => インターネット接続 OK</returns>
        private bool networkAvailable()
        {
            // This checks only that some network interface is up, not that the license server is
            // reachable.
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                // Sets the failure state itself, so callers only need to return.
                IsSuccess.Value = false;
                Info.Value = Resources.AuthModel_ネットワーク接続が出来ません__ネットワーク接続後に_再度実行してください_;
                return false;
            }
            return true;
        }

        private string evnelorId2licenseKey(IList<string> x)
        {
            // The values arrive in the CombineLatest array order, so x[0] is LicenseKey and x[1]
            // is EvnelorId.
            var created = CreateOffilineAuthCode(x[0], x[1]);
            return created;
        }

        private void setOffineAuthCode(string x)
        {
            OffilineAuthCode.Value = x;
        }
    }
}
