using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Extensions;

namespace EVNELOR.Data
{
    /// <summary>
    /// 英日対応符号のクラスです。
    /// </summary>
    public class SymbolNameEn
    {
        /// <summary>
        /// フィールドです。
        /// </summary>
        private string _symbol;

        /// <summary>
        /// フィールドです。
        /// </summary>
        private List<string> _symbols;

        /// <summary>
        /// ソート用・符号から記号を除いた文字列のフィールドです。
        /// </summary>
        private string _symbolForSort;

        /// <summary>
        /// フィールドです。
        /// </summary>
        private string _name;

        /// <summary>
        /// フィールドです。
        /// </summary>
        private string _nameRaw;

        /// <summary>
        /// 英単語名の出現段落のフィールドです。
        /// </summary>
        private List<int> paragraphs;

        /// <summary>
        /// 単語の出現頻度のフィールドです。
        /// </summary>
        private int frequencyOfWord;

        /// <summary>
        /// コンストラクター①
        /// </summary>
        /// <param name="nameRaw">英単語の名称初期値</param>
        /// <param name="symbol">符号</param>
        public SymbolNameEn(string nameRaw, string symbol)
        {
            paragraphs = new List<int>();

            // This constructor keeps brackets in the sort key; the other one strips them.
            SetWithoutBracketRemoval(nameRaw, symbol);
        }

        /// <summary>
        /// コンストラクター②
        /// </summary>
        /// <param name="nameRaw">英単語の名称初期値</param>
        /// <param name="symbol">符号</param>
        /// <param name="symbols">同一符号の表記</param>
        public SymbolNameEn(string nameRaw, string symbol, IEnumerable<string> symbols)
        {
            paragraphs = new List<int>();

            Set(nameRaw, symbol);
            // Throws if symbols is null.
            _symbols = symbols.ToList();
        }

        /// <summary>
        /// コンストラクター③（記号を参照する記載から作ります）
        /// </summary>
        /// <param name="fileName">明細書のファイル名</param>
        /// <param name="symbol">符号</param>
        /// <param name="textNoTag">タグを除いた明細書の本文</param>
        /// <param name="nameRaw">記号を参照する記載（名称の初期値）</param>
        /// <param name="note">備考</param>
        public SymbolNameEn(string fileName, string symbol, string textNoTag, string nameRaw, string note)
            : this(nameRaw, symbol)
        {
            FileName = fileName;
            TextNoTag = textNoTag;
            Note = note;
        }

        /// <summary>明細書のファイル名</summary>
        public string FileName { get; }

        /// <summary>タグを除いた明細書の本文</summary>
        public string TextNoTag { get; }

        /// <summary>備考</summary>
        public string Note { get; }

        /// <summary>
        /// 符号のプロパティです。
        /// </summary>
        public string Symbol => _symbol;

        /// <summary>
        /// 同一符号の表記のプロパティです。
        /// </summary>
        public List<string> Symbols => _symbols;

        /// <summary>
        /// ソート用・符号から記号を除いた文字列のプロパティです。
        /// </summary>
        public string SymbolForSort => _symbolForSort;

        /// <summary>
        /// 画面表示用の名称のプロパティです。
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// 原文の名称のプロパティです。
        /// </summary>
        public string NameRaw => _nameRaw;

        /// <summary>
        /// 出現段落のプロパティです。
        /// </summary>
        public List<int> ParagraphNumbers => paragraphs;

        /// <summary>
        /// 名称と符号の組み合わせ文字列のプロパティです。（書き込み用表記でもある）
        /// </summary>
        public string NameWithSymbol => Name + Symbol;

        /// <summary>
        /// 単語の出現頻度のプロパティです。
        /// </summary>
        public int WordFrequency => frequencyOfWord;

        // メソッド

        /// <summary>
        /// 符号の初期設定をするメソッドです。
        /// </summary>
        /// <param name="name">英単語の名称</param>
        /// <param name="symbol">英単語の符号</param>
        private void Set(string name, string symbol)
        {
            _nameRaw = name;
            // Lowercases only the first character, e.g. "Motor" becomes "motor"; an empty name
            // throws on name[0].
            _name = name[0].ToString().ToLower() + name.Substring(1);

            _symbol = symbol;
            // Removes half-width "(" and ")" and full-width "（" before building the sort key.
            var smb = Symbol.Replace("(", string.Empty).Replace("（", string.Empty).Replace(")", string.Empty);
            _symbolForSort = ConvertRegObj(smb);
        }

        /// <summary>
        /// 符号の初期設定をするメソッドです。括弧の除去は行いません。
        /// </summary>
        /// <param name="name">英単語の名称</param>
        /// <param name="symbol">英単語の符号</param>
        private void SetWithoutBracketRemoval(string name, string symbol)
        {
            _nameRaw = name;
            _name = name[0].ToString().ToLower() + name.Substring(1);

            _symbol = symbol;
            _symbolForSort = ConvertRegObj(Symbol);
        }

        /// <summary>
        /// ソート用文字列に変換するメソッドです。
        /// </summary>
        /// <param name="symbol">符号</param>
        /// <returns>ソート用文字列</returns>
        private string ConvertRegObj(string symbol)
        {
            // Full-width letters and digits become half-width first; the switch then maps any
            // digit left in full width, and a half-width digit keeps its own value.
            var smb = symbol.ToHankaku();
            Regex regObj = new Regex(@"\d");
            smb = regObj.Replace(smb, _ =>
            {
                int res = _.Value[0] >= '0' && _.Value[0] <= '9' ? _.Value[0] - '0' : 0;
                switch (_.Value)
                {
                    case "１": res = 1; break;
                    case "２": res = 2; break;
                    case "３": res = 3; break;
                    case "４": res = 4; break;
                    case "５": res = 5; break;
                    case "６": res = 6; break;
                    case "７": res = 7; break;
                    case "８": res = 8; break;
                    case "９": res = 9; break;
                    default: break;
                }
                return res.ToString();
            });
            // A symbol with no digit gets a "00" prefix, so its sort key differs from keys that
            // contain digits.
            if (!regObj.IsMatch(smb))
            {
                smb = "00" + smb;

            }
            return smb;
        }

        /// <summary>
        /// 符号リストの型にして返すメソッドです。
        /// </summary>
        public SymbolName ConvertToSymbolName()
        {
            return new SymbolName(this);
        }
    }
}
