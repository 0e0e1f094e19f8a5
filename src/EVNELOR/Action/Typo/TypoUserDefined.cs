/*
 * Reports user-registered wrong words found in the document. Search picks the list file by the
 * document's language, reads it through ReadList, and runs one OR search per entry over the
 * paragraphs. SearchAt instead tests one given text with plain substring matching. CreateItem
 * turns each list row into a word, a possibility grade and an AlertInfo that carries the level and
 * message.
 */
using EVNELOR.Data;
using EVNELOR.Data.Result;
using GALNOTO.Config;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EVNELOR.Action.Typo
{
    /// <summary>
    /// 利用者が登録した誤記（NG 語）一覧による検索。MixUserDefined と同じ行の書式:
    /// 空行と # で始まる行は読み飛ばし、先頭の ● は可能性高、▲ は可能性普通、
    /// 「語<区切り>メッセージ」の区切り（[CRITICAL] など）で警告の重さとメッセージを決める。
    /// 一行に空白・タブで区切った複数の語を書くと、どれかが出現したときに報告する。
    /// </summary>
    public class TypoUserDefined : SearchBase
    {
        readonly Description cls_Description;
        /// <summary>
        /// Space, tab and full-width space separate the alternative words of one row when SearchAt
        /// tests them.
        /// </summary>
        readonly char[] delimiters = { '\t', ' ', '　' };

        public TypoUserDefined(Description descrip)
        {
            cls_Description = descrip;
        }

        /// <summary>
        /// 文書の言語の誤記一覧で、明細書の段落を検索する
        /// </summary>
        public List<VariousItem> Search(EvnelorConfig config)
        {
            // 日本語の設定には誤記一覧の欄が無く、NG 語一覧を使う
            var filePath = cls_Description.IsEnglish ? config.TypoConfigEn.TypoFilePath : config.TypoConfig.NGFilePath;
            var results = new List<VariousItem>();
            foreach (var item in ReadList(filePath))
            {
                SearchWord serching = new SearchWord(cls_Description, SearchWord.SearchType.OR, item.Item);
                // Start serves only as a found/not-found test; the paragraph list stored in the
                // result comes from the separate Execute(item.Item) call.
                if (serching.Start() != -1)
                {
                    results.Add(new VariousItem(serching.Execute(item.Item), item.Item, item.Info.Message, item.Possibility, item.Info));
                }
            }
            return results;
        }

        /// <summary>
        /// text（請求項全体など）に、listFilePath の一覧と acc の語のどれが出現するかを調べる
        /// </summary>
        public List<VariousItem> SearchAt(string text, string listFilePath, List<UserDefinedItem> acc)
        {
            // Entries from acc come first and list rows after, with no de-duplication, so a word
            // present in both is reported twice. A row matches when any of its
            // whitespace-separated words occurs in text as an ordinal, case-sensitive substring.
            // Its paragraph list is always the single value 0.
            return acc.Concat(ReadList(listFilePath))
                .Where(item => item.Item.Split(delimiters, StringSplitOptions.RemoveEmptyEntries).Any(w => text.Contains(w)))
                .Select(item => new VariousItem(new List<int> { 0 }, item.Item, item.Info.Message, item.Possibility, item.Info))
                .ToList();
        }

        private List<UserDefinedItem> ReadList(string filePath)
        {
            // 一覧が無いときは何も報告しない
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return new List<UserDefinedItem>();
            }
            // Blank rows are dropped. '#' marks a comment only as the very first character,
            // because that test runs on the untrimmed row, while CreateItem receives the trimmed
            // row.
            return File.ReadAllLines(filePath)
                .Where(row => row.Trim() != "")
                .Where(row => row.First() != '#')
                .Select(row => CreateItem(row.Trim()))
                .ToList();
        }

        private static UserDefinedItem CreateItem(string row)
        {
            var possibility = VariousItem.Possibility.Low;
            // The mark is read from the trimmed row; any other first character leaves the grade
            // Low and the row intact.
            if (row[0] == '●' || row[0] == '▲')
            {
                possibility = row[0] == '●' ? VariousItem.Possibility.High : VariousItem.Possibility.Normal;
                row = row.Remove(0, 1);
            }

            var info = new AlertInfo { Level = AlertInfo.AlertLevel.Notice };
            var word = row;
            var message = "は登録された誤記です。";
            // Formats are tried in this order and the first one contained in the row wins, so a
            // row holding both the Critical and Notice separators is Critical.
            var formats = new[] {
                (MixUserDefined.CRITICALFORMAT, AlertInfo.AlertLevel.Critical),
                (MixUserDefined.ERRORFORMAT, AlertInfo.AlertLevel.Error),
                (MixUserDefined.WARNINGFORMAT, AlertInfo.AlertLevel.Warning),
                (MixUserDefined.NOTICEFORMAT, AlertInfo.AlertLevel.Notice) };
            foreach (var (format, level) in formats)
            {
                if (row.Contains(format))
                {
                    // Only the text before the first separator and the text between it and any
                    // second occurrence are used. Example: 'AB<separator>要確認' yields the word 'AB'
                    // and the message 'は要確認'.
                    var token = row.Split(new[] { format }, StringSplitOptions.None);
                    word = token[0].Trim();
                    message = "は" + token[1].Trim();
                    info.Level = level;
                    break;
                }
            }
            info.SetErrorWords(new List<string>() { word }, new List<string>());
            // The word is wrapped in 『』 ahead of the 'は…' tail, for example 『AB』は登録された誤記です。 when
            // the row has no separator.
            info.Message = "『" + word + "』" + message;
            return new UserDefinedItem { Item = word, Possibility = possibility, Info = info };
        }
    }
}
