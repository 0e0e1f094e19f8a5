// 設定の各セクション (Config.cs が new して XML に保存する)。メンバーはツリー内で読み書きされるものだけ。
namespace GALNOTO.Config.SubConfig {
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// ライセンス情報
    /// </summary>
    public class License {
        /// <summary>
        /// 無料プランの表示名 (LicenseGuard はこの名前のとき解除しない)
        /// </summary>
        public const string FreeTitle = "無料プラン";
        /// <summary>
        /// RCToolsのみのプラン (期限なし)
        /// </summary>
        public const string RCToolsOnlyTitle = "RCToolsプラン";
        /// <summary>
        /// Returned by PlanName whenever any option other than RCTools is on, even when
        /// RCToolsEnabled is also true.
        /// </summary>
        public const string PaidTitle = "有料プラン";

        /// <summary>
        /// None is the only named value and the default of FigPlan, so FigPlan affects PlanName
        /// only when it holds some other value.
        /// </summary>
        public enum FigPlanName {
            None = 0,
        }

        public string LicenseKey { get; set; } = string.Empty;
        public string LicenseCode { get; set; } = string.Empty;
        public string LicenseCode2 { get; set; } = string.Empty;
        /// <summary>
        /// Left at default(DateTime) until assigned, since the property has no initializer.
        /// </summary>
        public DateTime ExpireDate { get; set; }
        public bool ProEnabled { get; set; } = false;
        public bool RewriteEnabled { get; set; } = false;
        public bool FigEnabled { get; set; } = false;
        public FigPlanName FigPlan { get; set; } = FigPlanName.None;
        public bool RCToolsEnabled { get; set; } = false;
        /// <summary>
        /// 終了時(と起動時)にライセンスを解除する
        /// </summary>
        public bool EnableAutoDeactivation { get; set; } = false;
        /// <summary>
        /// 期限切れ何日前に通知するか
        /// </summary>
        public int NotifyDays { get; set; } = 14;

        /// <summary>
        /// 有効なオプションから決まるプラン名
        /// </summary>
        [XmlIgnore]
        public string PlanName {
            get {
                // Any of these counts as a paid option; RCToolsEnabled is checked separately
                // below.
                bool other = ProEnabled || RewriteEnabled || FigEnabled || FigPlan != FigPlanName.None;
                if (!other && !RCToolsEnabled) {
                    return FreeTitle;
                }
                // Paid wins over RCTools: Pro and RCTools both on gives PaidTitle, RCTools alone
                // gives RCToolsOnlyTitle, and nothing on gives FreeTitle above.
                return other ? PaidTitle : RCToolsOnlyTitle;
            }
        }
    }

    /// <summary>
    /// 一般設定
    /// </summary>
    public class General {
        /// <summary>
        /// Stored as a culture name string; the font fields below have no initializer, so they
        /// start null or 0 until ComplementFontInfoIfNull fills them.
        /// </summary>
        public string CultureInfo { get; set; } = "ja-JP";
        public string FontAzuki { get; set; }
        public float FontAzukiSize { get; set; }
        public string FontList { get; set; }
        public float FontListSize { get; set; }
        public bool EnableAutoInput { get; set; } = false;
        public bool DisableClipboardViewer { get; set; } = false;
        public bool EnableDisplayParagraphNumberAlert { get; set; } = false;
        public bool EnableComment { get; set; } = false;
        public bool EnableCommentAboveDescriptionTitle { get; set; } = false;
        public bool EnableCommentAfteDoubleSlash { get; set; } = false;
        public bool EnableCommentAfterParagraphNumber { get; set; } = false;
        public bool EnableToRegardDoubleSlashAsComment { get; set; } = false;
        public bool EnableToRegardBracketAsComment { get; set; } = false;
        public bool Check36ofOnlyClaim1 { get; set; } = false;

        /// <summary>
        /// フォントが未設定なら既定のフォントで埋める
        /// </summary>
        public void ComplementFontInfoIfNull(string defaultName, float defaultSize) {
            // Name and size are replaced together, so a saved name with size 0 also falls back to
            // defaultName, and a negative size counts as unset.
            if (string.IsNullOrEmpty(FontAzuki) || FontAzukiSize <= 0) {
                FontAzuki = defaultName;
                FontAzukiSize = defaultSize;
            }
            // Checked independently of the FontAzuki pair, so one pair can keep its saved values
            // while the other is defaulted.
            if (string.IsNullOrEmpty(FontList) || FontListSize <= 0) {
                FontList = defaultName;
                FontListSize = defaultSize;
            }
        }
    }

    /// <summary>
    /// メイン画面の位置と大きさ (x, y) / (幅, 高さ)
    /// </summary>
    public class GUI {
        /// <summary>
        /// Public fields, not properties; each array is read as two ints and may be null or short
        /// until ComplimentStartInfoIfNull runs.
        /// </summary>
        public int[] startPoint;
        public int[] startSize;

        public void ComplimentStartInfoIfNull() {
            // An array shorter than two is replaced whole, so indexes 0 and 1 exist afterwards;
            // longer arrays are kept unchanged.
            if (startPoint == null || startPoint.Length < 2) {
                startPoint = new int[] { 0, 0 };
            }
            if (startSize == null || startSize.Length < 2) {
                startSize = new int[] { 1021, 689 };
            }
        }
    }

    /// <summary>
    /// 請求項チェック: ユーザー登録の構成要素
    /// </summary>
    public class Claim {
        /// <summary>
        /// Starts empty rather than null, so it can be enumerated or appended to without a check.
        /// </summary>
        public List<string> Elements { get; set; } = new List<string>();
    }

    public class TitleList {
        public string TitleListFilePath { get; set; } = string.Empty;
    }

    /// <summary>
    /// 符号(品番)抽出設定
    /// </summary>
    public class PartNumber {
        public string SymbolNameFilePath { get; set; } = string.Empty;
        public string NotSymbolNameFilePath { get; set; } = string.Empty;
        public bool EnableCheckAllRange { get; set; } = false;
        public bool IgnoreSequenceNumber { get; set; } = false;
    }

    public class TradeMarkDictionary {
        /// <summary>
        /// No initializer, so a new entry starts disabled while Path is empty.
        /// </summary>
        public bool IsEnable { get; set; }
        public string Path { get; set; } = string.Empty;
    }

    public class Typo {
        public string NGFilePath { get; set; } = string.Empty;
        public string MixFilePath { get; set; } = string.Empty;
        /// <summary>
        /// Each dictionary carries its own IsEnable flag, so entries can stay listed while switched
        /// off.
        /// </summary>
        public List<TradeMarkDictionary> TradeMarkDictionaries { get; set; } = new List<TradeMarkDictionary>();
        public int threthouldCharacterNumber { get; set; } = 20;
        public bool EnableOnlyEmbodiment { get; set; } = false;
    }

    public class TypoEn {
        public string NGFilePath { get; set; } = string.Empty;
        public string MixFilePath { get; set; } = string.Empty;
        public string TypoFilePath { get; set; } = string.Empty;
    }

    public enum ProxyType {
        None,
        AutoConigation,
        Set,
    }

    public class Proxy {
        /// <summary>
        /// Defaults to None; the URL and credentials start empty and are stored independently of
        /// the type.
        /// </summary>
        public ProxyType ProxyType { get; set; } = ProxyType.None;
        public string ProxyURL { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
    }

    public class ExternalTools {
        public class ExternalToolsInfo {
            /// <summary>
            /// These have no initializers, so a new ExternalToolsInfo has null name, path and
            /// arguments until set.
            /// </summary>
            public string DisplayName { get; set; }
            public string FilePath { get; set; }
            public string Arguments { get; set; }
        }

        public List<ExternalToolsInfo> Infos { get; set; } = new List<ExternalToolsInfo>();
    }

    public class RCTools {
    }
}
