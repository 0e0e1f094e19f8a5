namespace EVNELOR.Data
{
    /// <summary>
    /// 単語と出現回数のアイテムのクラスです。
    /// </summary>
    public class WordFrequency
    {
        /// <summary>
        /// 単語の種類を表す列挙型です。
        /// </summary>
        public enum Possibility
        {
            /// <summary>
            /// 低い可能性
            /// </summary>
            Low,
            /// <summary>
            /// 通常
            /// </summary>
            Normal,
            /// <summary>
            /// 高い可能性
            /// </summary>
            High
        };

        /// <summary>
        /// 単語の可能性列挙型を格納するプロパティです。
        /// </summary>
        private Possibility _errorPossibility = Possibility.Low;

        /// <summary>
        /// 単語本文の実フィールドです。
        /// </summary>
        private string _text;
        
        /// <summary>
        /// 頻度の実フィールドです。
        /// </summary>
        private int _frequency;

        /// <summary>
        /// 引数有りのコンストラクターです。
        /// </summary>
        /// <param name="word_">単語</param>
        public WordFrequency(string word_)
        {
            // A new word counts as its first occurrence, so Frequency starts at 1, not 0.
            Text = word_;
            Frequency = 1;
        }

        /// <summary>
        /// 間違いの可能性を格納するプロパティです。
        /// </summary>
        public Possibility ErrorPossibility
        {
            get => _errorPossibility;
            set => _errorPossibility = value;
        }

        /// <summary>
        /// 単語本文を格納するプロパティです。
        /// </summary>
        public string Text
        {
            get => _text;
            private set => _text = value;
        }

        /// <summary>
        /// 出現回数を格納するプロパティです。
        /// </summary>
        public int Frequency
        {
            get => _frequency;
            private set => _frequency = value;
        }

        /// <summary>
        /// 頻度のバーを生成して返すメソッドです。
        /// </summary>
        /// <returns>バー</returns>
        public string GetFrequencyBar()
        {
            // One bar character per three occurrences, rounded down: 7 gives "||", and 1 or 2
            // gives an empty string.
            return new string('|', Frequency / 3);
        }

        /// <summary>
        /// インクリメントするメソッドです。
        /// </summary>
        public void Increment()
        {
            Frequency = Frequency + 1;
        }
    }
}
