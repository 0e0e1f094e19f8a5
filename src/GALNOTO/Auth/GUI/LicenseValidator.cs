using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using EVNELOR.Activation;
using GALNOTO.Auth.Models;
using License = GALNOTO.Config.SubConfig.License;

namespace GALNOTO.Auth.GUI
{
    /// <summary>
    /// ライセンス登録の解除 (ライセンスサーバーの deactivate)
    /// </summary>
    public static class LicenseValidator
    {
        /// <summary>
        /// ライセンスキーと EVNELOR ID の登録をサーバーで解除する。
        /// Item1 = 成功したか、Item2 = 失敗したときのサーバーのメッセージ。成功したら設定のライセンス部分を消す。
        /// </summary>
        public static Tuple<bool, string> DeactivateLicense(string licenseKey)
        {
            var message = $"key={licenseKey}\n&id={EvnelorID.CreateEvnelorIDOriginal()}\n&disk={Environment.MachineName}\n";
            try
            {
                // 終了処理 (UI スレッド) から呼ばれるので、スレッドプールで待つ
                Task.Run(() => LicenseServer.Deactivate(message)).Wait();
            }
            catch (AggregateException ex)
            {
                return Tuple.Create(false, ex.GetBaseException().Message);
            }
            SharedState.Config.ClearLicense();
            return Tuple.Create(true, string.Empty);
        }
    }

    /// <summary>
    /// 自動解除 (LicenseConfig.EnableAutoDeactivation) の入口
    /// </summary>
    public static class LicenseDeactivator
    {
        /// <summary>
        /// licenseKey が null なら設定のキーで解除する。無料プランとキーなしは何もしない。
        /// showMessage のとき、失敗のメッセージを表示する。
        /// </summary>
        public static bool Deactivate(string licenseKey, bool showMessage)
        {
            var license = SharedState.Config.LicenseConfig;
            licenseKey = licenseKey ?? license.LicenseKey;
            if (license.PlanName == License.FreeTitle || string.IsNullOrEmpty(licenseKey))
            {
                return false;
            }

            var result = LicenseValidator.DeactivateLicense(licenseKey);
            if (!result.Item1 && showMessage)
            {
                MessageBox.Show(result.Item2, "ライセンス登録の解除に失敗しました。");
            }
            return result.Item1;
        }
    }
}
