/*
 * Plain data holders for a request form and the parties and items it lists: agents, applicants,
 * submitted documents, fee and inventors. Every string field starts as an empty string and every
 * list or Fee starts as a new empty instance, so a freshly built object returns no null until a
 * setter is given one. Properties do no checks or parsing; each get and set reads or writes its
 * backing field directly.
 */
using System.Collections.Generic;

namespace GALNOTO.EVNELOR.Model.Data {
    /// <summary>
    /// Agent serves both 代理人List and 選任した代理人List of RequestForm; its four strings start empty.
    /// </summary>
    public class Agent {
        private string _識別番号 = string.Empty;
        public string 識別番号 {
            get { return _識別番号; }
            set { _識別番号 = value; }
        }
        private string _住所又は居所 = string.Empty;
        public string 住所又は居所 {
            get { return _住所又は居所; }
            set { _住所又は居所 = value; }
        }
        private string _氏名又は名称 = string.Empty;
        public string 氏名又は名称 {
            get { return _氏名又は名称; }
            set { _氏名又は名称 = value; }
        }
        private string _連絡先 = string.Empty;
        public string 連絡先 {
            get { return _連絡先; }
            set { _連絡先 = value; }
        }
    }

    /// <summary>
    /// Follows the same pattern as Agent, with six string fields that all start empty.
    /// </summary>
    public class Applicant {
        private string _識別番号 = string.Empty;
        public string 識別番号 {
            get { return _識別番号; }
            set { _識別番号 = value; }
        }
        private string _住所又は居所 = string.Empty;
        public string 住所又は居所 {
            get { return _住所又は居所; }
            set { _住所又は居所 = value; }
        }
        private string _氏名又は名称 = string.Empty;
        public string 氏名又は名称 {
            get { return _氏名又は名称; }
            set { _氏名又は名称 = value; }
        }
        private string _代表者 = string.Empty;
        public string 代表者 {
            get { return _代表者; }
            set { _代表者 = value; }
        }
        private string _国籍_地域 = string.Empty;
        public string 国籍_地域 {
            get { return _国籍_地域; }
            set { _国籍_地域 = value; }
        }
        private string _電話番号 = string.Empty;
        public string 電話番号 {
            get { return _電話番号; }
            set { _電話番号 = value; }
        }
    }

    /// <summary>
    /// 枚数 is held as a string, so any text is accepted and no count is parsed here.
    /// </summary>
    public class DocumentProperty {
        private string _物件名 = string.Empty;

        public string 物件名
        {
            get { return _物件名; }
            set { _物件名 = value; }
        }

        private string _枚数 = string.Empty;

        public string 枚数
        {
            get { return _枚数; }
            set { _枚数 = value; }
        }
    }

    /// <summary>
    /// 納付金額 is also a string; no numeric check is made.
    /// </summary>
    public class Fee {
        private string _予納台帳番号 = string.Empty;
        public string 予納台帳番号 {
            get { return _予納台帳番号; }
            set { _予納台帳番号 = value; }
        }
        private string _納付金額 = string.Empty;
        public string 納付金額 {
            get { return _納付金額; }
            set { _納付金額 = value; }
        }
    }

    public class Inventor {
        private string _住所又は居所 = string.Empty;
        public string 住所又は居所 {
            get { return _住所又は居所; }
            set { _住所又は居所 = value; }
        }
        private string _氏名 = string.Empty;
        public string 氏名 {
            get { return _氏名; }
            set { _氏名 = value; }
        }
    }

    /// <summary>
    /// Text is a separate field: setting it does not fill or change any of the other fields, and
    /// setting them does not change it.
    /// </summary>
    public class RequestForm {
        private string _text = string.Empty;
        public string Text {
            get { return _text; }
            set { _text = value; }
        }
        
        private string _書類名 = string.Empty;
        public string 書類名 {
            get { return _書類名; }
            set { _書類名 = value; }
        }

        private string _整理番号 = string.Empty;
        public string 整理番号 {
            get { return _整理番号; }
            set { _整理番号 = value; }
        }
        
        /// <summary>
        /// 提出日 is stored as text, not as a date, and is never parsed here.
        /// </summary>
        private string _提出日 = string.Empty;
        public string 提出日 {
            get { return _提出日; }
            set { _提出日 = value; }
        }

        private string _あて先 = string.Empty;
        public string あて先 {
            get { return _あて先; }
            set { _あて先 = value; }
        }

        /// <summary>
        /// The setter swaps in a new list instance, so code still holding the old list keeps seeing
        /// the old contents.
        /// </summary>
        private List<string> _国際特許分類 = new List<string>();
        public List<string> 国際特許分類 {
            get { return _国際特許分類; }
            set { _国際特許分類 = value; }
        }

        private List<Inventor> _発明者List = new List<Inventor>();
        public List<Inventor> 発明者List {
            get { return _発明者List; }
            set { _発明者List = value; }
        }

        private List<Applicant> _特許出願人List = new List<Applicant>();
        public List<Applicant> 特許出願人List {
            get { return _特許出願人List; }
            set { _特許出願人List = value; }
        }

        private List<Agent> _代理人List = new List<Agent>();
        public List<Agent> 代理人List {
            get { return _代理人List; }
            set { _代理人List = value; }
        }

        private List<Agent> _選任した代理人List = new List<Agent>();
        public List<Agent> 選任した代理人List {
            get { return _選任した代理人List; }
            set { _選任した代理人List = value; }
        }

        /// <summary>
        /// Starts as a new Fee, so its fields read as empty strings before anything is assigned.
        /// </summary>
        private Fee _手数料の表示 = new Fee();
        public Fee 手数料の表示 {
            get { return _手数料の表示; }
            set { _手数料の表示 = value; }
        }

        private List<DocumentProperty> _提出物件の目録 = new List<DocumentProperty>();

        public List<DocumentProperty> 提出物件の目録
        {
            get { return _提出物件の目録; }
            set { _提出物件の目録 = value; }
        }
    }
}
