/*
 * Hands out placeholder tokens for words and maps the tokens back. A token encodes how many words
 * were stored before it, so successive calls get 0, 1, 2 and so on, written with characters from
 * _targetString between _head and _end.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace GALNOTO.EVNELOR.Model.Data {
    public class WordReplace {
        private readonly string _head = StringDecoder.my(-101046730);
        private readonly string _end = StringDecoder.my(-101046749);
        private readonly string _targetString = StringDecoder.my(-101046757);

        private Dictionary<string, string> _replaceListDic = new Dictionary<string, string>();
        private int _replacedCount => _replaceListDic.Count;

        public string GetReplacedString(string word) {
            // Each call adds an entry, so no token repeats, and one word given twice gets two
            // tokens.
            string replacedStr = GetDigitString(_replacedCount);
            _replaceListDic.Add(replacedStr, word);
            return replacedStr;
        }

        public string[] GetReplacedStrings() {
            return _replaceListDic.Keys.Select((key) => key).ToArray();
        }

        public string GetOriginalWord(string replacedString) {
            if (!_replaceListDic.TryGetValue(replacedString, out string word)) {
                throw new Exception(StringDecoder.my(-100987667));
            }
            return word;
        }

        private string GetDigitString(int digit)
        {
            string rs = string.Empty;
            if (digit == 0)
            {
                rs = _targetString[0].ToString();
            }
            else
            {
                var length = Math.Log10(digit);
                for (int i = 1; i <= length + 1; i++)
                {
                    // Digits come out lowest first. For 12, i=1 gives 12-10=2 and i=2 gives 1-0=1,
                    // so the characters at 2 and then 1 are used.
                    int actualDigit = digit / Power10(i - 1) - digit / Power10(i) * 10;
                    rs += _targetString[actualDigit].ToString();
                }
            }
            return _head + rs + _end;
        }

        private int Power10(int v) {
            if (v == 0) {
                return 1;
            }
            return 10 * Power10(v - 1);
        }

    }
}
