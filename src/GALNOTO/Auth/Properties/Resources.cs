// 厳密に型指定されたリソース クラス (Resources.resx)。
namespace GALNOTO.Auth.Properties {
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("GALNOTO.Auth.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   （詳細情報が壊れています） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AuthModel_ActivateByPassCode__詳細情報が壊れています_ {
            get {
                return ResourceManager.GetString("AuthModel_ActivateByPassCode__詳細情報が壊れています_", resourceCulture);
            }
        }

        /// <summary>
        ///   有効期限は{0}です に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AuthModel_ActivateByPassCode_有効期限は_0_です {
            get {
                return ResourceManager.GetString("AuthModel_ActivateByPassCode_有効期限は_0_です", resourceCulture);
            }
        }

        /// <summary>
        ///   ネットワーク接続が出来ません。ネットワーク接続後に、再度実行してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AuthModel_ネットワーク接続が出来ません__ネットワーク接続後に_再度実行してください_ {
            get {
                return ResourceManager.GetString("AuthModel_ネットワーク接続が出来ません__ネットワーク接続後に_再度実行してください_", resourceCulture);
            }
        }
    }
}
