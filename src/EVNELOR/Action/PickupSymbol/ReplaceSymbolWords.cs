using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Extensions;

namespace EVNELOR.Action.PickupSymbol
{
    public class ReplaceSymbolWords
    {
        private List<string> _protectedWords;

        /// <summary>
        /// Matches the placeholders that Do writes, so Undo only runs when one is present.
        /// </summary>
        private readonly string protectedPattern = string.Concat(new string[] { ProtectBegin, StringDecoder.my(-101033370), StringTable.DefaultText, StringDecoder.my(-101033362), ProtectEnd });

        /// <summary>
        /// constructor to set a record and a original claim text.
        /// </summary>
        /// <param name="descrip">the object that includes a claim text</param>
        public ReplaceSymbolWords(EVNELOR.Data.Description descrip) =>
            _protectedWords = GetMatches(descrip.Text);

        private static readonly string ProtectBegin = StringDecoder.my(-101033449);
        private static readonly string ProtectEnd = StringDecoder.my(-101033470);

        /// <summary>
        /// 保護する語の取得
        /// </summary>
        /// <param name="s">対象のテキスト</param>
        private List<string> GetMatches(string s)
        {
            var newList = new List<string>();
            var regex = new Regex(StringDecoder.my(-101033463));
            if (!regex.IsMatch(s)) return newList;

            foreach (Match match in regex.Matches(s))
            {
                newList.Add(match.Groups[1].Value);
            }
            return newList;
        }

        /// <summary>
        /// 語を保護用の文字列に置き換える
        /// </summary>
        /// <param name="sentence"> 対象の文字列</param>
        /// <returns> 保護後の文</returns>
        public string Do(string sentence)
        {
            int index;
            index = 0;

            // Placeholders are numbered by list position, and Undo counts the same way, so
            // _protectedWords must not change between Do and Undo.
            _protectedWords.ForEach(record => sentence = sentence.Replace(record, ProtectBegin + index++ + ProtectEnd));
            return sentence;
        }

        /// <summary>
        /// 保護用の文字列を元の語に戻す
        /// </summary>
        /// <param name="sentence">対象の文字列</param>
        /// <returns>元に戻した文字列</returns>
        public string Undo(string sentence)
        {
            var regex = new Regex(protectedPattern);
            if (!regex.IsMatch(sentence)) return sentence;

            int index;
            index = 0;
            // If one protected word contains another, an earlier replace in Do can break later
            // ones, and Undo then can't restore them.
            _protectedWords.ForEach(record => sentence = sentence.Replace(ProtectBegin + index++ + ProtectEnd, record));
            return sentence;
        }
    }
}
