/*
 * Holds small text helpers and the glossary holder attached to results. Translate returns an empty
 * string whatever it is given. ToFullWidthAlphanumerics converts ASCII digits and letters one
 * character at a time. ConfigDataSet owns one Glossary, whose pair list callers fill in place.
 */
using System.Collections.Generic;
using System.Text;

namespace EVNELOR.Tools
{
    /// <summary>
    /// 符号名称の訳語案。訳語辞書（翻訳エンジン）はこのツリーに無いため、ここは素の代役：
    /// 訳語を知らないので常に空文字を返す（利用者が一覧の 2 列目に入力する）。
    /// </summary>
    public static class TranslateUtil
    {
        public static string Translate( string name )
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 置換に送る文字列の整形：半角英数字を全角にそろえる（明細書本文は英数字を全角で書く）。
    /// </summary>
    public static class TextConverter
    {
        public static string ToFullWidthAlphanumerics( string text )
        {
            if( string.IsNullOrEmpty( text ) )
            {
                // Null becomes an empty string and an empty string is returned as is, so the
                // result is never null.
                return text ?? string.Empty;
            }
            var sb = new StringBuilder( text.Length );
            foreach( var c in text )
            {
                if( ( c >= '0' && c <= '9' ) || ( c >= 'A' && c <= 'Z' ) || ( c >= 'a' && c <= 'z' ) )
                {
                    // One offset serves digits and both letter cases because the full-width block
                    // keeps the ASCII order counted from '0'. Example: '1' (0x31) becomes 0xFF11
                    // '１' and 'A' (0x41) becomes 0xFF21 'Ａ'.
                    sb.Append( (char)( c - '0' + '\uFF10' ) );
                }
                else
                {
                    // Everything else, including symbols and characters that are already
                    // full-width, passes through unchanged.
                    sb.Append( c );
                }
            }
            return sb.ToString();
        }
    }
}

namespace EVNELOR.ConfigData
{
    /// <summary>検査結果に付く設定データ（用語集）</summary>
    public sealed class ConfigDataSet
    {
        private readonly Glossary glossary = new Glossary();

        /// <summary>用語集</summary>
        public Glossary GetGlossary()
        {
            // The same instance is returned every time, so changes made through it stay in this
            // ConfigDataSet.
            return this.glossary;
        }
    }

    /// <summary>用語集（原語と訳語の組）</summary>
    public sealed class Glossary
    {
        public List<GlossaryPair> GlossaryPairs { get; } = new List<GlossaryPair>();
    }

    public sealed class GlossaryPair
    {
        public string Source { get; set; } = string.Empty;
        public string Target { get; set; } = string.Empty;
    }
}
