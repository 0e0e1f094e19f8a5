/*
 * Copies the configured proxy choice into WebRequest.DefaultWebProxy, which affects later requests
 * in the process that use the default. None leaves the current default untouched, automatic
 * configuration takes the system proxy, and Set builds a WebProxy from the configured URL.
 */
using System;
using System.Net;

/// <summary>
/// プロキシ設定を既定の通信設定に反映します。
/// </summary>
public static class ProxyConfigurator
{
    public static void ApplyProxySettings()
    {
        GALNOTO.Config.SubConfig.Proxy proxyConfig = SharedState.Config.ProxyConfig;

        switch( proxyConfig.ProxyType )
        {
            case GALNOTO.Config.SubConfig.ProxyType.None:
                // 何もしないで抜けます
                return;

            case GALNOTO.Config.SubConfig.ProxyType.AutoConigation:
                WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                return;

            case GALNOTO.Config.SubConfig.ProxyType.Set:
                try
                {
                    WebRequest.DefaultWebProxy = new WebProxy( SharedState.Config.ProxyConfig.ProxyURL );
                    // Credentials are attached only when a password is set; a user name on its own
                    // is ignored.
                    if( !string.IsNullOrEmpty( proxyConfig.Password ) )
                    {
                        WebRequest.DefaultWebProxy.Credentials = new NetworkCredential( proxyConfig.UserName, proxyConfig.Password );
                    }
                }
                catch( UriFormatException )
                {
                    // Reached when the WebProxy constructor rejects the URL, so the default proxy
                    // assignment never happened.
                    System.Windows.Forms.MessageBox.Show( "指定したURL設定がFTPをPathとしては処理しきれませんでした" + Environment.NewLine
                                    + "プロキシURLの設定を確認してください"
                                    + Environment.NewLine
                                    + Environment.NewLine + "ftp://..." );
                }

                return;

            default:
                return;
        }
    }
}
