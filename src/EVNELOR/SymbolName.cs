/*
 * Holds one name-and-symbol pair found in a document, with the paragraphs it appears in and flags
 * that SymbolNameList sets. A pair is built in one of two ways. It is built from raw name and
 * symbol text, which SetSymbolName splits into a symbol list and a sort key. Or it is copied from
 * a SymbolNameEn whose values are already split. The paragraph list grows only through
 * AddParagraphNumberSafe, which rejects repeats, so Count equals the number of distinct
 * paragraphs. The clipboard-format properties are recomputed on every read from the first symbol,
 * using one regular expression.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Data;
using EVNELOR.Extensions;

namespace EVNELOR
{
    /// <summary>
    /// 表記ゆれ判定用クラス
    /// </summary>
    public class SymbolName
    {
        public SymbolName() : base()
        {
            // Both lists start empty so that Count and Items1.FirstOrDefault work before anything
            // is added. The other constructors chain here to get them.
            this.ParagraphNumbers = new List<int>();
            Items1 = new List<string>();
        }

        public SymbolName(string name, string symbol) : this()
        {
            this.SetSymbolName(name, symbol);
        }

        public SymbolName(SymbolNameEn symbolNameEn) : this()
        {
            // Values are copied as given without calling SetSymbolName, so Symbols and
            // SymbolForSort are whatever the SymbolNameEn holds, and a null Note becomes empty.
            this.Name = symbolNameEn.Name;
            this.SymbolRaw = symbolNameEn.Symbol;
            this.Symbols = symbolNameEn.Symbols;
            this.SymbolForSort = symbolNameEn.SymbolForSort;
            this.Note = symbolNameEn.Note ?? string.Empty;
        }

        /// <summary>
        /// 備考（名称を取った記載など）
        /// </summary>
        public string Note { get; set; } = string.Empty;
        


        /// <summary>符号生データ</summary>
        public String SymbolRaw { get; private set; }

        /// <summary>符号の配列</summary>
        public List<String> Symbols { get; private set; }

        //符号をソートするために整形したもの
        public String SymbolForSort { get; private set; }

        //表記ゆれ判断用（名詞を想定）
        public List<String> Items1 { get; set; }

        /// <summary>符号名称</summary>
        public String Name { get; private set; }

        /// <summary>
        /// 複数の符号名称が存在しているかどうか
        /// </summary>
        public Boolean IsDuplicative { get; set; }

        /// <summary>
        /// 削除したかどうか
        /// </summary>
        public Boolean IsDelete { get; set; }

        /// <summary>
        /// 複数の符号名称が存在している可能性があるかどうか
        /// </summary>
        public Boolean IsMaybeDuplicative { get; set; }

        /// <summary>
        /// 明細書と請求の範囲で符号名称が違っているもの
        /// </summary>
        public Boolean IsDifferentBetweenClaimAndDescription { get; set; }

        /// <summary>
        /// 閲覧のみ 明細書と請求の範囲で符号名称が違っているもの
        /// </summary>
        public Boolean IsDuplicativeInExplain { get; set; }

        /// <summary>
        /// 明細書における記載箇所
        /// </summary>
        public List<int> ParagraphNumbers { get; set; }

        /// <summary>
        /// 名称＋符号のデータ
        /// </summary>

        public string NameWithSymbol
        {
            get
            {
                // For example, name 回転軸 and raw symbol （12） give 回転軸（12）. SymbolNameList compares
                // these combined strings to find overlapping or mergeable entries.
                return Name + SymbolRaw;
            }
        }

        /// <summary>
        /// 単語の出現頻度
        /// </summary>
        public int WordFrequency { get; set; }
        /// <summary>
        /// 置き換える前の生データ
        /// </summary>
        public string RawText { get; set; }

        /// <summary>
        /// 記載箇所の数（記載のある段落の数）
        /// </summary>
        public int Count => ParagraphNumbers.Count;

        /// <summary>
        /// 段落番号から作られた名称かどうか
        /// </summary>
        public bool IsGeneratedFromParagraph { get; set; }

        /// <summary>
        /// 一覧の1行（符号、名称、置き換え後の名称）
        /// </summary>
        public System.Windows.Forms.ListViewItem WriteToListViewItem
            => new System.Windows.Forms.ListViewItem(new[] { SymbolRaw, Name, string.Empty });

        /// <summary>クリップボード形式：符号（記載のまま）</summary>
        public string PowerSymbolA => SymbolRaw;

        /// <summary>クリップボード形式：2つ目の符号（符号が2つ以上並ぶとき。なければ空）</summary>
        public string PowerSymbolB => Symbols != null && Symbols.Count > 1 ? Symbols[1] : string.Empty;

        /// <summary>クリップボード形式：1つ目の符号の数字部分（半角）</summary>
        public string PowerSymbolADigit => SymbolParts.Groups[1].Value;

        /// <summary>クリップボード形式：1つ目の符号の数字に続く英字（半角）</summary>
        public string PowerSymbolASign => SymbolParts.Groups[2].Value;

        /// <summary>クリップボード形式：1つ目の符号のダッシュ（’など。なければ空）</summary>
        public string SelfDefSetTypeString => SymbolParts.Groups[3].Value;

        /// <summary>クリップボード形式：1つ目の符号の残り（なければ空）</summary>
        public string SubTypeString => SymbolParts.Groups[4].Value;

        /// <summary>1つ目の符号を、数字・英字・ダッシュ・残りに分けたもの</summary>
        private Match SymbolParts
            => Regex.Match((Symbols != null && Symbols.Count > 0 ? Symbols[0] : SymbolRaw ?? string.Empty).ToHankaku().Trim(), @"^([0-9]*)([A-Za-z]*)(['’′]*)(.*)$");

        /// <summary>
        /// 符号名称を生成する
        /// </summary>
        public void SetSymbolName(string name, string symbol)
        {
            this.Name = name;
            this.SymbolRaw = symbol;

            // A null symbol throws here. Outer brackets of either width are trimmed, then 符号 and
            // 参照 are removed wherever they occur; for example, （符号12、13） becomes 12、13.
            var symbolTrim = symbol.TrimStart('(', '（').TrimEnd(')', '）').Replace("符号", string.Empty).Replace("参照", string.Empty);
            this.SymbolForSort = this.GetSymbolForSort(symbolTrim);
            // Empty entries are kept. So 12、13 yields 12 and 13, but 12、、13 yields three items
            // with an empty middle one.
            this.Symbols = symbolTrim.Split(new char[] { '、', '，', ',', '；', ';' }).ToList();
        }

        private string GetSymbolForSort(string input)
        {
            // Every list separator becomes a comma before ToHankaku runs, so 12、13 and 12;13 are
            // the same text at that point.
            var symbol = input.Replace('、', ',').Replace('；', ',').Replace(';', ',');
            symbol = symbol.ToHankaku();

            var regex = new Regex(@"\A(?=[0-9才乃])");

            symbol = regex.Replace(symbol, m =>
            {
                string n = m.Value;
                return n;
            });

            // A key that does not start with a digit, 才 or 乃 gets a leading A; for example, a11
            // becomes Aa11. All such keys therefore share that prefix when compared.
            if (!regex.IsMatch(symbol))
            {
                symbol = "A" + symbol;
            }

            return symbol;
        }

        /// <summary>
        /// 明細書における記載箇所を安全に追加する。
        /// 同じ明細書上の箇所の場合は、無視する
        /// </summary>
        /// <param name="inputPNum">段落番号</param>
        public void AddParagraphNumberSafe(int inputPNum)
        {
            // A paragraph already recorded is ignored, so repeated mentions within one paragraph
            // count once.
            if (this.ParagraphNumbers.Exists(target => target == inputPNum))
                return;

            this.ParagraphNumbers.Add(inputPNum);
        }

    }
}
