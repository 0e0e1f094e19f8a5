/*
 * Holds the application's persisted settings as one object written to and read from an XML file,
 * and `EvnelorConfig` is a global alias for this class. `ConfigFilePath` must be assigned before
 * `Load` or the constructor runs, since both throw otherwise. `Load` reads the file when it exists
 * and falls back to a fresh instance when it does not, or when reading fails. `GetSettingPath`
 * lazily resolves and caches the settings folder from the command line or the roaming AppData
 * folder. `Save` writes the whole object back, recording the executable path first.
 */
global using EvnelorConfig = GALNOTO.Config.Config;
namespace GALNOTO.Config {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    /// <summary>
    /// Each nested settings section is created with its own defaults, so a fresh instance is
    /// complete even without a settings file.
    /// </summary>
    public class Config {
        /// <summary>
        /// コンフィグファイルパス
        /// </summary>
        [XmlIgnore]
        public static string ConfigFilePath { get; set; } = string.Empty;
        /// <summary>
        /// 初回起動フラグ
        /// </summary>
        [XmlIgnore]
        public readonly bool IsFirstBoot;
        /// <summary>
        /// バージョン
        /// </summary>
        public static readonly string Version = $"{(Assembly.GetEntryAssembly() ?? typeof(Config).Assembly).GetName().Version}";

        /// <summary>
        /// 設定ファイルパス 指定が無い場合はあらかじめcmdから渡しておく
        /// </summary>
        public static string SettingPath { get; set; } = string.Empty;

        /// <summary>
        /// `IsFirstBoot` is fixed here from whether the settings file exists at construction time,
        /// so an instance built by `Load` after a failed read reports false because the file is
        /// still on disk.
        /// </summary>
        public Config() {
            // 設定ファイルが未設定の場合は何かおかしいので例外を投げる
            if (ConfigFilePath == string.Empty) {
                throw new ApplicationException("設定ファイルパスが未割り当てで呼ばれました");
            }
            this.IsFirstBoot = !File.Exists(ConfigFilePath);
        }
        /// <summary>
        /// ライセンスオンかどうか
        /// </summary>
        public Boolean UseLicense { get; set; }

        /// <summary>
        /// Replaces only the license section with a new default instance; nothing reaches the file
        /// until `Save` is called.
        /// </summary>
        public void ClearLicense() {
            this.LicenseConfig = new SubConfig.License();
        }

        /// <summary>
        /// Gives the same result as `GetSettingPath`, including its first-call side effects such as
        /// creating the folder or showing dialogs.
        /// </summary>
        public static string GetSettingFolderPath() => GetSettingPath();

        /// <summary>
        /// 設定ファイルフォルダ指定がなければ作っとく
        /// </summary>
        public static string GetSettingPath() {
            // The folder is resolved only once; after `SettingPath` is non-empty, later calls
            // return the cached value even if the folder is deleted or the arguments differ.
            if (SettingPath == string.Empty) {
                // ほんとはよくない cmdで渡されたコマンドラインのうち、２番目の引数をパスとして扱う。
                string[] cmdLineArgs = Environment.GetCommandLineArgs();
                // Length 1 means only the program path was passed; otherwise the second argument
                // is taken as the settings folder (unless it is an option such as --config) and any
                // further arguments are ignored.
                if (cmdLineArgs.Length == 1 || cmdLineArgs[1].StartsWith("-")) {
                    // cmdでフォルダが渡されてないのでデフォルトパスを見る
                    var defConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\GALNOTO";
                    if (!Directory.Exists(defConfigPath)) {
                        // ないんだったら作る
                        try {
                            // If creation fails, the warning below is shown and startup continues,
                            // with the default path still stored as the settings folder.
                            Directory.CreateDirectory(defConfigPath);
                        } catch {
                            string nl = Environment.NewLine;
                            MessageBox.Show($"誤ってユーザーフォルダ以下の他者フォルダに権限昇格して書き込んだり、Cドライブに書き込んだり(多分最初から) したわけでもないのに保存フォルダが作れないって理由で起動に失敗するやつです" + nl +
                                            $"このパス特に問題なく作れないサンド環境あります {defConfigPath}" + nl + nl +
                                            $"AmeCanで起動すれば作れなくても起動するかもしれませんが、" + nl +
                                            $"設定は保存されません" + nl +
                                            $"例外スルーして起動しますので" + nl + nl +
                                            $"バグが発生する可能性があるかもです" + nl +
                                            $"アプリケーションを再起動してください" + nl);
                        }
                    }
                    // The default path is stored without a trailing separator, unlike a path taken
                    // from the command line below.
                    SettingPath = defConfigPath;
                } else {
                    // cmdで渡された場合
                    var path = cmdLineArgs[1];
                    // A missing folder is not created in this branch; the user is told to create
                    // it and restart.
                    if (!Directory.Exists(path)) {
                        string nl = Environment.NewLine;
                        MessageBox.Show($"実行時に指定された保存フォルダが存在しないようです" + nl +
                                        $"{path}" + nl +
                                        $"正しく動作させるにはアプリケーション再起動前に作っておく必要があります" + nl +
                                        $"お手数おかけしますが再起動してください");
                        // `Application.Exit` returns to this method, so the path below is still
                        // normalized and cached.
                        Application.Exit();
                    }
                    // 末尾に区切り文字がなければ付ける
                    if (!path.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                        // For example, `D:\data` becomes `D:\data\`, while `D:\data\` is kept as
                        // it is.
                        path += Path.DirectorySeparatorChar.ToString();
                    }
                    SettingPath = path;
                }
            }
            return SettingPath;
        }

        /// <summary>
        /// XMLにして保存する
        /// </summary>
        public void Save() {
            // Recorded just before writing, so the saved file notes which executable produced it.
            this.executablePath = Application.ExecutablePath;
            try {
                // Any exception from writing is caught and reported in a dialog instead of being
                // passed to the caller, so callers cannot tell that saving failed.
                XmlResult.SaveToFile(ConfigFilePath, this);
            } catch {
                MessageBox.Show("設定の保存に失敗しました" + ConfigFilePath + "が書き込み不可な状態かどうかを確認してください");
            }
        }

        /// <summary>
        /// XMLから復元する、ファイルがない場合はインスタンスを作る
        /// </summary>
        public static Config Load() {
            // 設定ファイルが未設定の場合は何かおかしいので例外を投げる
            if (ConfigFilePath == string.Empty) {
                // Same guard as the constructor, raised before any file access.
                throw new ApplicationException("設定ファイルパスが未割り当てで呼ばれました");
            }

            try {
                // Without a file, a new default instance is returned, and its `IsFirstBoot` is
                // true.
                return File.Exists(ConfigFilePath) ? XmlResult.LoadFromFile<Config>(ConfigFilePath, true) : new Config();
            } catch (Exception) {
                MessageBox.Show($"設定ファイルが破損しているため、初期化しました。" + Environment.NewLine +
                                $"ライセンスは維持されますので、最新の設定でご提供しています。", @"設定初期化", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Any exception while reading leads here, not only a malformed file, and the
                // stored contents are replaced by defaults in memory; the file on disk stays as it
                // is until the next `Save` overwrites it.
                return new Config();
            }
        }

        /// <summary>
        /// フォームの位置
        /// </summary>
        public Point startPosition;
        public FormWindowState WindowState;
        /// <summary>
        /// Default splitter position for a fresh instance; it matches the default window height in
        /// `startSize` below.
        /// </summary>
        public int spliterDistance = 689;
        /// <summary>
        /// チェックしてあるメニュー
        /// </summary>
        public int checkedMenuItemNo = 1;
        /// <summary>
        /// Default window size of 1021 by 689 used when no saved settings exist.
        /// </summary>
        public Size startSize = new Size(1021, 689);

        /// <summary>
        /// 検索バー表示中かどうか
        /// </summary>
        public bool IsVisibleSearchbar = true;

        public bool IsWrapLines40 = true;

        
        /// <summary>
        /// このコンフィグを出力したexecute
        /// </summary>
        public String executablePath = string.Empty;

        /// <summary>
        /// ライセンス情報
        /// </summary>
        public SubConfig.License LicenseConfig = new SubConfig.License();
        /// <summary>
        /// 歌詞タイトルリスト一般設定
        /// </summary>
        public SubConfig.General GeneralConfig = new SubConfig.General();
        /// <summary>
        /// 歌詞タイトルリスト挙動設定
        /// </summary>
        public SubConfig.TitleList TitleListConfig = new SubConfig.TitleList();
        /// <summary>
        /// 管理品番設定
        /// </summary>
        public SubConfig.PartNumber PartNumberConfig = new SubConfig.PartNumber();
        /// <summary>
        /// 歌詞タイトルリスト表記ゆれチェック設定
        /// </summary>
        public SubConfig.Typo TypoConfig = new SubConfig.Typo();
        public SubConfig.TypoEn TypoConfigEn = new SubConfig.TypoEn();

        /// <summary>
        /// プラグイン設定
        /// </summary>
        public SubConfig.Plugins.Plugins PluginsConfig = new SubConfig.Plugins.Plugins();
        /// <summary>
        /// オートアップデート用設定
        /// </summary>
        public SubConfig.AutoUpdate.AutoUpdate AutoUpdateConfig = new SubConfig.AutoUpdate.AutoUpdate();
        /// <summary>
        /// プロキシ設定
        /// </summary>
        public SubConfig.Proxy ProxyConfig = new SubConfig.Proxy();
        /// <summary>
        /// 外部ツール設定
        /// </summary>
        public SubConfig.ExternalTools ExternalToolsConfig = new SubConfig.ExternalTools();

        public SubConfig.RCTools RCToolsConfig = new SubConfig.RCTools();

        /// <summary>
        /// 画面位置設定
        /// </summary>
        public SubConfig.GUI GUIConfig = new SubConfig.GUI();
        /// <summary>
        /// 請求項チェック設定
        /// </summary>
        public SubConfig.Claim ClaimConfig = new SubConfig.Claim();
    }
}
