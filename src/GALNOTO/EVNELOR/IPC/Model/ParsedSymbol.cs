/*
 * Splits a reference sign at its first bracket pair with one shared regex accepting ASCII or
 * full-width brackets.
 */
using System.Text.RegularExpressions;

namespace GALNOTO.EVNELOR.IPC.Model
{
    /// <summary>
    /// 図符 "10[20]" を裸の図符 "10" と [] 内の図符 "20" に分ける。どちらも無ければ空文字
    /// </summary>
    public class ParsedSymbol
    {
        /// <summary>
        /// Always matches since both parts may be empty: text after the closing bracket is dropped,
        /// and an unclosed bracket as in "10[20" leaves BracketedSymbol empty.
        /// </summary>
        private static readonly Regex _regex = new Regex(@"^(?<bare>[^\[［]*)(?:[\[［](?<bracketed>[^\]］]*)[\]］])?");

        public string BareSymbol { get; private set; } = string.Empty;
        public string BracketedSymbol { get; private set; } = string.Empty;

        public static ParsedSymbol Parse(string symbol)
        {
            var m = _regex.Match(symbol ?? string.Empty);
            return new ParsedSymbol
            {
                BareSymbol = m.Groups["bare"].Value.Trim(),
                BracketedSymbol = m.Groups["bracketed"].Value.Trim(),
            };
        }
    }
}
