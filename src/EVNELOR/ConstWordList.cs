/*
 * Builds, caches and hands out the word and pattern list used for matching, and builds a separate
 * list of error-check regular expressions. GetWordList builds the list on its first call and keeps
 * it in init: 30 numbered patterns, 30 more without the closing parenthesis, 18 fixed words, then
 * symbol names and the category lists sorted longest first. GetWordListEscaped builds a
 * regex-escaped copy from init. Clear empties both caches so the next call rebuilds them.
 * ApplySetting only changes what a later build reads, while DeleteRegexWords is rebuilt on every
 * access and so always uses the current threshold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVNELOR.Extensions;
using System.Text.RegularExpressions;
using System.IO;

namespace EVNELOR
{
    /// <summary>
    /// 定数リストを扱うクラス
    /// </summary>
    public static class ConstWordList
    {
        /// <summary>
        /// 数式(エラー処理系リストを除く)
        /// </summary>
        private static List<string> init = new List<string>();
        /// <summary>
        /// エスケープ済数式
        /// </summary>
        private static List<string> init_escaped = new List<string>();
        /// <summary>
        /// シンボル名リストファイルのパス
        /// </summary>
        private static string _symbolNameFilePath = string.Empty;
        /// <summary>
        /// アルファベットのみの文字列を除外する長さの閾値
        /// </summary>
        private static int _excludeLengthsOfAlphabetOnlyString = 10;

        /// <summary>
        /// Appended after the two fixed patterns on every access to DeleteRegexWords.
        /// </summary>
        private static readonly List<string> DeleteNumberWords = new List<string>();

        /// <summary>
        /// Merged into the longest-first part of the word list, together with the symbol names and
        /// the other category lists.
        /// </summary>
        private static readonly List<string> CategoryKatakana = new List<string>()
        {
            "アカデミー","カテドラル","カレッジ","クラウン","コンクール","コンペ",
            "ゴシック","サイエンス","サナトリウム","サロン","シェルフ",
            "スカスカ","スクール","スタート","タブロイド","ターミナルケア",
            "ターミナルステーション","センター","テクニック","テーブル",
            "テトラ","デパート","トップ","ドラマ","ナイフ","フォーラム",
            "ホール","マイナー","メジャー","メソッド","モデル",
            "ユーモア","ラバトリー","レポート","ロマネスク","ワールド","ワタミ",
            "ンハキアラ","ヌーン","プレイスメント","ファンタジー",
            "マウンテン","キャンパス","スベスペ","アッペ","カッパ",
            "サンドイッチ","スクールバス","ターミナルビル","ナイストミール",
            "マッシュ","ハーバー","バックヤード","フレイレ","プールサイド",
            "フリースポット","モクモク","ポイント","ドレッサー","ケア",
            "プルプル","キュービック","キーワード","タレント","アホー",
            "マイナスチェンジ","プラマイゼロ","メリット","エビゴーン",
            "アテネ","オリーブリー","ゴント","サイレック","サロム",
            "ジェニー","トニーセット","デデキント","ラッシュモア","ローズ",
            "アビー","チェック","ブッキング","ライバル"
        };
        private static readonly List<string> CategoryWord = new List<string>()
        {
            "bacterium","Borea", "Flos","Folium","folium","Fructus","Hortus",
            "Herba","Caulis","Canalis","Nexus","radix","Radix","Radicis",
            "Rami","Semen","seta","Genus","Species","Palatum","Pinus",
            "Corpus","Resina","toll-gate","Garde","Laboratorys",
            "Center"
        };
        private static readonly List<string> CategoryScientific = new List<string>();
        private static readonly List<string> CategoryMedical = new List<string>();
        /// <summary>
        /// [願書]を含む項目見出し名
        /// </summary>
        public static string[] titlesOf願書 = new string[] {
            "特許請求範囲","特許請求の範囲","テヅク詳請","特許請求の対象"
        };

        /// <summary>
        /// 単語リストがあるかどうか
        /// </summary>
        public static bool Any()
        {
            // False before the first GetWordList call, after Clear, and also when a build produced
            // no entries.
            return init.Any();
        }

        /// <summary>
        /// シンボル名リストファイルのパス
        /// </summary>
        private static string symbolNameFilePath
        {
            get
            {
                return _symbolNameFilePath;
            }
            set
            {
                _symbolNameFilePath = value;
            }
        }

        /// <summary>
        /// アルファベットのみの文字列を除外する長さの閾値
        /// </summary>
        private static int excludeLengthsOfAlphabetOnlyString
        {
            get
            {
                return _excludeLengthsOfAlphabetOnlyString;
            }
            set
            {
                _excludeLengthsOfAlphabetOnlyString = value;
            }
        }

        /// <summary>
        /// 設定の適用
        /// </summary>
        public static void ApplySetting(string symbolNameFilePath, int excludeLengthsOfAlphabetOnlyString)
        {
            // GetWordList keeps returning its cached list, so a new symbol file path only takes
            // effect after Clear; the threshold reaches DeleteRegexWords on its next access.
            ConstWordList.symbolNameFilePath = symbolNameFilePath;
            ConstWordList.excludeLengthsOfAlphabetOnlyString = excludeLengthsOfAlphabetOnlyString;
        }

        /// <summary>
        /// 数式(エラー検知系リストを除く)
        /// </summary>
        public static List<string> GetWordList()
        {
            // An empty build result is not treated as cached, so it is rebuilt on every call.
            if (init.Any())
                return init;

            // These entries keep their own order at the front; only the additional entries below
            // are sorted.
            List<string> list = CreateIncludeNumberString();

            List<string> AdditionalList = new List<string>();
            AdditionalList.AddRange(ReadSymbols());
            AdditionalList.AddRange(CategoryKatakana);
            AdditionalList.AddRange(CategoryWord);
            AdditionalList.AddRange(CategoryScientific);
            AdditionalList.AddRange(CategoryMedical);
            // Longest first puts an entry such as スクールバス before スクール, which it contains.
            // OrderByDescending is stable, so entries of equal length keep the order in which they
            // were added.
            AdditionalList = AdditionalList.OrderByDescending(n => n.Length).ToList();

            list.AddRange(AdditionalList);

            // Callers receive the cached list object itself, so changes they make alter the cache,
            // and Clear empties lists they still hold.
            init = list;
            return init;
        }

        /// <summary>
        /// 数式(エラー検知系リストを除く)，エスケープ処理済
        /// </summary>
        public static List<string> GetWordListEscaped()
        {
            // Escaped cache is built once and reset by Clear, like the unescaped list.
            if (init_escaped.Any())
                return init_escaped;

            // Builds the unescaped cache first when it is empty, so this method can be called
            // first.
            if (!init.Any())
                init = GetWordList();

            // AsOrdered keeps the original order, so the longest-first ordering carries over to
            // this list.
            init_escaped = init.AsParallel().AsOrdered().
                Select(n => Regex.Escape(n)).
                ToList();
            return init_escaped;
        }



        /// <summary>
        /// シンボル名リストを考慮した用語リストを返す
        /// </summary>
        private static List<string> ReadSymbols()
        {
            // An empty or unset path also fails File.Exists, which gives no symbols.
            if (!File.Exists(symbolNameFilePath))
                return new List<string>();
            // A kept line keeps the prefix: "[Symbols.StandardSymbol]x" is added whole, lines
            // containing a backslash are dropped, and a line that is only the prefix is dropped as
            // well.
            return File.ReadAllLines(symbolNameFilePath).
                   Where(n => n.StartsWith("[Symbols.StandardSymbol]")).
                   Where(n => !n.Contains("\\")).
                   Where(n => n != @"[Symbols.StandardSymbol]").
                   ToList();
        }

        /// <summary>
        /// エラーチェック正規表現リスト
        /// </summary>
        public static List<string> DeleteRegexWords { get { return CreateErrorCheckRegexString(); } }

        /// <summary>
        /// エラーチェック正規表現リストの作成
        /// </summary>
        private static List<string> CreateErrorCheckRegexString()
        {
            // A new list is built on each access, so changes to the threshold or to
            // DeleteNumberWords show up at once.
            List<string> list = new List<string>();
            list.AddRange(new List<string>() {
                "(?<![1234567890A-Za-z一二三四五六七八九十])([1234567890一二三四五六七八九十]|[₁₂₃₄₅₆₇₈₉₀])(?![a-z]|[A-Z]|[0-9]|℃|%|％|乃至|&|×|x|Φ|(\\+|\\-)?(\\s+)?"+excludeLengthsOfAlphabetOnlyString+")(?:~)[_|ₐ|%|％℃Φ+\\-SIΣΠelvAHmgyLkj(mθ_A_)乃至＆&×xαβγδεζηθικλμνξοπρστυφχψωΑΒΓΔＥＦΗΙΚΛＭＮＯＰΘＷ0-9～〜:：·ミトルモーハメヤ回秒]+",
                "(±"+excludeLengthsOfAlphabetOnlyString+")(?:\\g<positive>)(?![ぁ-んァ-ヶ一-龯])"
            });
            list.AddRange(DeleteNumberWords);
            return list;
        }

        /// <summary>
        /// リストを初期化する
        /// </summary>
        public static void Clear()
        {
            // Both the unescaped and the escaped list are cleared.
            init.Clear();
            // The escaped list must be cleared too, or GetWordListEscaped would return entries
            // built from the old list.
            init_escaped.Clear();
        }

        /// <summary>
        /// 常に置換する単語リストの作成
        /// </summary>
        public static List<string> CreateIncludeNumberString()
        {
            // Counting down from 30 puts two-digit numbers before one-digit ones, e.g. 12 is added
            // before 1.
            int num = 30;
            List<string> list = new List<string>();
            for (int i = num; i > 0; i--)
            {
                // Each pattern is one of ℃, Φ or _ followed by the number converted by ToZenkaku,
                // with an optional parenthesis on each side.
                list.Add($@"[℃Φ_]\(?" + i.ToZenkaku() + @"\)?");
            }
            //全角　数字表記用
            for (int i = num; i > 0; i--)
            {
                list.Add($@"[℃Φ_]\(?" + i.ToZenkaku());
            }
            // These words are added as plain text; only GetWordListEscaped escapes them.
            list.AddRange(new string[] {
                @"遠赤","ミスト",
                "PHP","FROM","HTML","SQLI","TAR","ONU","JIS",
                "サイズ","サブタイプ","ステップ", "ソース","ターミナル",
                "ターン","タイプ","ダイヤル","デリバリータイプ"
            });
            return list;
        }
    }
}
