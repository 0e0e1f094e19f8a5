namespace EVNELOR
{
    /// <summary>
    /// 符号・名称・数値などを探すための正規表現の部品です。
    /// 呼び出し側で連結して使うため、frontGomi を除き、どの部品も捕捉グループを作りません（グループ番号をずらさないため）。
    /// 符号の説明の一覧用の部品は EVNELOR.Data.ConstRegex2 にあります。
    /// </summary>
    public static class ConstRegex
    {
        /// <summary>
        /// 検索から除外する文字列（出願番号などの「0000-000000」形式）。ConstRegex2 と同じものです。
        /// </summary>
        public static string searchException = EVNELOR.Data.ConstRegex2.searchException;

        /// <summary>数値（全角・半角、小数を含む）</summary>
        public static string Number = @"(?:[0-9０-９]+(?:[\.．][0-9０-９]+)?)";

        /// <summary>英字（全角・半角）</summary>
        public static string Alphabet = @"(?:[a-zA-Zａ-ｚＡ-Ｚ])";

        /// <summary>符号（数字に英小文字・ダッシュが付くもの　例：１０、１２ａ、２０’）</summary>
        public static string Symbol = @"(?:[0-9０-９]+[a-zａ-ｚA-ZＡ-Ｚ]?[’'′]*)";

        /// <summary>符号の並びの生の記載（符号と、読点・中黒などの区切り）</summary>
        public static string SymbolRaw = @"(?:[ 　]*)";

        /// <summary>符号の前後に置かれる名称（漢字・かな・カナ・英字の並び。空も可：符号だけの候補は「^」+Number で除かれます）</summary>
        public static string Name = @"(?:[一-龠々〆ヵヶぁ-んァ-ヶーa-zA-Zａ-ｚＡ-Ｚ]*)";

        /// <summary>数値・英字・漢数字</summary>
        public static string NumberAlphabetKanji = @"(?:[0-9０-９a-zA-Zａ-ｚＡ-Ｚ一二三四五六七八九十]+)";

        /// <summary>《…》で付けられた参照の前置き（例：《作用領域画像》）を読み飛ばし、その後（または先頭）で捕捉グループを開きます。呼び出し側が「)」で閉じます</summary>
        public static string frontGomi = @"(?:[^《》]*》)?(?<![^》])(";

        /// <summary>数値の後に続く単位（漢字・カナ）</summary>
        public static string unitKanji = @"(?:個|枚|本|回|度|倍|層|段|列|分|秒|時間|日|年|種|箇所|重量部|質量部|質量％|重量％|％|ｍｍ|ｃｍ|ｍ|ｎｍ|μｍ|ｋｇ|ｇ|ｍｇ|Ｖ|Ａ|Ｗ|Ｈｚ|℃)";

        /// <summary>数値の後に続く単位（語末で判定）</summary>
        public static string unit = @"(?:ｍｍ|ｃｍ|ｍ|ｎｍ|μｍ|ｋｇ|ｇ|ｍｇ|Ｖ|Ａ|Ｗ|Ｈｚ|℃|％|mm|cm|m|nm|kg|g|mg|V|A|W|Hz|%)";

        /// <summary>確実に単位とみなす語（呼び出し側で「)」を閉じます）</summary>
        public static string certainlyUnit = @"(?:重量部|質量部|重量％|質量％|ｍｏｌ|モル|℃";

        /// <summary>化学の単位の記載</summary>
        public static string UnitForChemical = @"(?:[mμn]?mol(?:/[mμ]?L)?|wt%|mass%|vol%|重量%|質量%|体積%|ppm)";

        /// <summary>符号が付いても名称とはみなさない語と、その符号（frontGomi の開いたグループを閉じます）</summary>
        public static string notNameWithSymbol = @"(?:図|表|式|請求項|段落|工程|ステップ|実施例|比較例)" + Symbol + ")";

        /// <summary>符号の直前にあっても名称とはみなさない語（図・請求項などの番号、住所の丁目・番）</summary>
        public static string nameException = @"(?:図|表|式|請求項|段落|ステップ|Ｓ|S|丁目|番)";

        /// <summary>記号名称の前に付いた語（最後のひらがなまで。例：「の上に電極２０」の「の上に」）</summary>
        public static string Start = @"^.*[ぁ-ん](?=[^ぁ-ん]+$)";

        /// <summary>記号名称の終了位置</summary>
        public static string End = @"(?:[ 　\t]*)";

        /// <summary>段落番号などの括弧</summary>
        public static string OpenandClose = @"[【】\[\]［］〔〕]";

        /// <summary>除外語を含んでいても符号の記載とみなさない印</summary>
        public static string NoSymbolFlagInSearchException = @"(?:符号|参照番号|Reference Signs|Reference Numerals)";

        /// <summary>英語の符号の説明の印（〜 expresses ...）</summary>
        public static string SymbolNameFlag = @"(?:[Rr]eference (?:sign|numeral|character)s?|[Ss]ymbols?|[Nn]umerals?)";

        /// <summary>数式を含む行</summary>
        public static string Math = @"[＝=＋\+×÷≦≧＜＞<>]|[ａ-ｚa-z][0-9０-９]*[＝=]";
    }
}
