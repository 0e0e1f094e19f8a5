/*
 * Holds the results of one run of the document checks in one object. Each kind of finding has its
 * own collection: symbol lists, omissions, typos, wording variants, claim checks, word
 * frequencies, map data, request-form checks, lint results, the paragraph map and number checks.
 * Every collection is created empty when the object is built, so readers get an empty collection
 * rather than null unless a setter stores null. Getters return the stored instance itself, so
 * checks can fill a list in place. A setter replaces the whole collection for every later reader.
 * ConfigData is the only member that cannot be replaced after construction.
 */
using System.Collections.Generic;
using static EVNELOR.Action.CreateMap;
using EVNELOR.Action.ExternalTools;
using EVNELOR.Action.CheckNumbers;
using EVNELOR.Data.Result;
using EVNELOR.Data.Claims;

namespace EVNELOR.Data
{
    /// <summary>
    /// チェック結果をクラスです。
    /// </summary>
    public class Results
    {
        /// <summary>
        /// 符号リストです。
        /// </summary>
        private SymbolNameList _symbolList = new SymbolNameList();
        
        /// <summary>
        /// 符号重複リストです。
        /// </summary>
        private SymbolNameList _duplicateSymbolList = new SymbolNameList();

        /// <summary>
        /// 符号抜けリストです。
        /// </summary>
        private List<VariousItem> _list符号抜け = new List<VariousItem>();

        /// <summary>
        /// 誤記リストです。
        /// </summary>
        private List<VariousItem> _list誤記 = new List<VariousItem>();
        
        /// <summary>
        /// 表記のゆらぎリストです。
        /// </summary>
        private List<VariousItem> _list表記のゆらぎ = new List<VariousItem>();

        /// <summary>
        /// 請求項依存の見出し請求項が段落内にないチェック結果リストです。
        /// </summary>
        private List<CheckResultItem> _claimCheckList = new List<CheckResultItem>();
        
        /// <summary>
        /// 請求項参照の請求項が段落内にないリストです。
        /// </summary>
        private List<ListViewItemMock> _claimDependencyEnList = new List<ListViewItemMock>();

        /// <summary>
        /// 権利範囲変更を誘発しやすい表現リストです。
        /// </summary>
        private List<VariousItem> _claimNGWordList = new List<VariousItem>();


        /// <summary>
        /// 単語頻度リストです。
        /// </summary>
        private WordFrequencyList _wordFrequencyList = new WordFrequencyList();

        /// <summary>
        /// 応答確認チェック表のリストです。
        /// </summary>
        public List<SupportCheckElement> SupportCheckList = new List<SupportCheckElement>();

        /// <summary>
        /// マップデータリストです。
        /// </summary>
        private List<MapData> _mapData= new List<MapData>();

        /// <summary>
        /// 数字チェック結果を格納するクラスです。
        /// </summary>
        public NumbersCheckResults NumbersCheckResult= new NumbersCheckResults();

        /// <summary>
        /// 用語集などの設定データです。
        /// </summary>
        public EVNELOR.ConfigData.ConfigDataSet ConfigData { get; } = new EVNELOR.ConfigData.ConfigDataSet();

        /// <summary>
        /// 出願書類予備チェックのリストです。
        /// </summary>
        private List<VariousItem> _requestFormCheckList = new List<VariousItem>();

        /// <summary>
        /// semi-flintパッケージの結果リストです。
        /// </summary>
        private List<LintResult> _lintResults = new List<LintResult>();

        /// <summary>
        /// 段落と文番号のマッピングを持つオブジェクトです。
        /// </summary>
        private ParagraphMap _paragraphMap = new ParagraphMap(string.Empty);

        /// <summary>
        /// 符号リストのプロパティです。
        /// </summary>
        public SymbolNameList SymbolList
        {
            // Returns the stored instance, not a copy, so a caller that adds to it changes the
            // results that every other reader sees.
            get => _symbolList;
            // Replaces the whole object. If null is assigned here, later reads return null instead
            // of the empty default.
            set => _symbolList = value;
        }

        /// <summary>
        /// 符号重複リストのプロパティです。
        /// </summary>
        public SymbolNameList DuplicateSymbolList
        {
            // Starts as its own instance, separate from the one behind SymbolList, so filling one
            // list leaves the other empty.
            get => _duplicateSymbolList;
            set => _duplicateSymbolList = value;
        }

        /// <summary>
        /// 符号抜けリストのプロパティです。
        /// </summary>
        public List<VariousItem> 符号抜けList
        {
            // Exposes the live list. A caller that must not change the stored results has to copy
            // it first.
            get => _list符号抜け;
            set => _list符号抜け = value;
        }
        
        /// <summary>
        /// 誤記リストのプロパティです。
        /// </summary>
        public List<VariousItem> 誤記List
        {
            // Assigning a new list here does not change the old list object, which stays as it was
            // for anyone still holding it.
            get => _list誤記;
            set => _list誤記 = value;
        }

        /// <summary>
        /// 表記のゆらぎリストのプロパティです。
        /// </summary>
        public List<VariousItem> 表記のゆらぎList
        {
            get => _list表記のゆらぎ;
            set => _list表記のゆらぎ = value;
        }

        /// <summary>
        /// 請求項依存の見出し請求項が段落内にないチェック結果リストのプロパティです。
        /// </summary>
        public List<CheckResultItem> ClaimCheckList
        {
            // Holds CheckResultItem entries rather than VariousItem, so it cannot be joined with
            // the VariousItem lists without converting the items.
            get => _claimCheckList;
            set => _claimCheckList = value;
        }

        /// <summary>
        /// 請求項参照の請求項が段落内にないリストのプロパティです。
        /// </summary>
        public List<ListViewItemMock> ClaimDependencyEnList
        {
            // Its element type is ListViewItemMock, which no other list in this class uses.
            get => _claimDependencyEnList;
            set => _claimDependencyEnList = value;
        }

        /// <summary>
        /// 権利範囲変更を誘発しやすい表現リストのプロパティです。
        /// </summary>
        public List<VariousItem> ClaimNGWordList
        {
            get => _claimNGWordList;
            set => _claimNGWordList = value;
        }

        /// <summary>
        /// 単語頻度リストのプロパティです。
        /// </summary>
        public WordFrequencyList WordFrequencyList
        {
            // Calling Add on the returned object counts into the stored list. Assigning a new
            // WordFrequencyList drops the old counts for later readers.
            get => _wordFrequencyList;
            set => _wordFrequencyList = value;
        }
        
        /// <summary>
        /// マップデータリストのプロパティです。
        /// </summary>
        public List<MapData> MapData
        {
            get => _mapData;
            set => _mapData = value;
        }

        /// <summary>
        /// 出願書類予備チェックリストのプロパティです。
        /// </summary>
        public List<VariousItem> RequestFormCheckList
        {
            get => _requestFormCheckList;
            set => _requestFormCheckList = value;
        }

        /// <summary>
        /// semi-flintパッケージの結果リストのプロパティです。
        /// </summary>
        public List<LintResult> LintResults
        {
            get => _lintResults;
            set => _lintResults = value;
        }

        /// <summary>
        /// 段落と文番号のマッピングのプロパティです。
        /// </summary>
        public ParagraphMap ParagraphMap
        {
            // Defaults to a ParagraphMap constructed from string.Empty rather than null, so a read
            // before a real map is assigned still returns an object.
            get => _paragraphMap;
            set => _paragraphMap = value;
        }

        /// <summary>
        /// 数字チェック結果のネストされたクラスです。
        /// </summary>
        public class NumbersCheckResults
        {
            /// <summary>
            /// フィールドです。
            /// </summary>
            private List<CheckNumberResult> _inParagraphs = new List<CheckNumberResult>();

            /// <summary>
            /// フィールドです。
            /// </summary>
            private List<CheckNumberResult> _inClaims = new List<CheckNumberResult>();

            /// <summary>
            /// フィールドです。
            /// </summary>
            private List<CheckNumberResult> _misc = new List<CheckNumberResult>();

            /// <summary>
            /// プロパティです。
            /// </summary>
            public List<CheckNumberResult> InParagraphs
            {
                // InParagraphs, InClaims and Misc start as three separate empty lists. Each getter
                // returns the stored list, so number-check results are appended in place.
                get => _inParagraphs;
                set => _inParagraphs = value;
            }

            /// <summary>
            /// プロパティです。
            /// </summary>
            public List<CheckNumberResult> InClaims
            {
                get => _inClaims;
                set => _inClaims = value;
            }

            /// <summary>
            /// プロパティです。
            /// </summary>
            public List<CheckNumberResult> Misc
            {
                get => _misc;
                set => _misc = value;
            }
        }
    }
}
