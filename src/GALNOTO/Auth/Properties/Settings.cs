// 認証サーバーの接続先設定 (Settings.settings 相当)。
// 元の値は失われているため、このマシン (127.0.0.1) で動くライセンスサーバー代替
// (stubs/LicenseServerStandIn, 常に拒否する) を指す。
namespace GALNOTO.Auth.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// ライセンスサーバー (activate / deactivate を後ろに付ける。末尾は "/")
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18740/license/")]
        public string LicenseUrlBase {
            get {
                return ((string)(this["LicenseUrlBase"]));
            }
        }

        /// <summary>
        /// ID 認証サーバー ("/api/auto" を後ろに付ける。末尾に "/" なし)
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:18740")]
        public string ActivateEvnelorUrlBase {
            get {
                return ((string)(this["ActivateEvnelorUrlBase"]));
            }
        }
    }
}
