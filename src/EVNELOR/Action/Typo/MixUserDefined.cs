/*
 * Looks up terms from a user-maintained list file in the description. SplitMixFile reads the file
 * for the document's language and drops blank rows, rows starting with '#', and single-token rows.
 * CreateSearchItem turns each remaining row into a term, a possibility taken from its
 * first-character marker, and an alert level and message taken from a bracketed tag. Search then
 * checks each term in parallel with SearchWord and emits a result for every term found, listing
 * the paragraphs it occurs in.
 */
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using EVNELOR.Data.Result;
using GALNOTO.Config;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace EVNELOR.Action.Typo
{
    public class MixUserDefined : SearchBase
    {
        readonly Description cls_Description;
        /// <summary>
        /// Tab, ASCII space and full-width space separate the term from the rest of a row. They are
        /// used only to test that a row has more than one token.
        /// </summary>
        readonly char[] delimiters = { '\t', ' ', '　' };

        // 一覧の行「用語<区切り>メッセージ」の区切り。区切りで警告の重さが決まる
        internal const string CRITICALFORMAT = "[CRITICAL]";
        internal const string ERRORFORMAT = "[ERROR]";
        internal const string WARNINGFORMAT = "[WARNING]";
        internal const string NOTICEFORMAT = "[NOTICE]";

        public MixUserDefined(Description descrip)
        {
            cls_Description = descrip;
        }


        /// <summary>
        /// Picks the English list when the description is English and the Japanese one otherwise.
        /// </summary>
        public List<VariousItem> Search(string mixFileJaPath, string mixFileEnPath)
        {
            object syncRoot = new object();
            var results = new List<VariousItem>();

            var filePath = cls_Description.IsEnglish ? mixFileEnPath : mixFileJaPath;
            var itemCollection = SplitMixFile(filePath);

            Parallel.ForEach(itemCollection, item =>
            {
                SearchWord serching = new SearchWord(cls_Description, SearchWord.SearchType.OR, item.Item);

                // A start index of -1 means the term was not found, and the item is skipped.
                int index = serching.Start();
                if (index != -1)
                {
                    // ★表記ゆれ候補単語が出現する段落インデックスを求める
                    List<int> paragraphs = serching.Execute(item.Item);

                    VariousItem varItem = CreateVariousItem(paragraphs, this.cls_Description, item);

                    // Items are processed in parallel, so adds are serialized and the order of the
                    // results varies.
                    lock (syncRoot)
                    {
                        results.Add(varItem);
                    }
                }
            });

            return results;
        }

        /// <summary>
        /// 登録された表記ゆれファイルから要素を読みこみます
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns></returns>
        private List<UserDefinedItem> SplitMixFile(string filePath)
        {
            //●：可能性高い　▲：可能性普通　その他：可能性低い

            string file = filePath;

            // A missing file gives an empty list rather than an error, so Search returns no
            // results.
            if (!File.Exists(file))
            {
                return new List<UserDefinedItem>();
            }

            // The '#' test reads the untrimmed first character, so a '#' row that starts with a
            // delimiter is kept. Consecutive delimiters produce empty tokens, and those tokens
            // count toward the more-than-one test.
            return new List<string>(File.ReadAllLines(file))
                   .Where(row => row.Trim() != "")
                   .Where(row => row.First() != '#')

                   //" "または"tab"で区切る
                   .Where(row => row.Trim().Split(delimiters).Length > 1)

                   .Where(row => row.Trim().Split(delimiters).Length > 1)
                   .Select(row => CreateSearchItem(row)).ToList();
        }

        /// <summary>
        /// 表記ゆれファイルの要素を解析する
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        UserDefinedItem CreateSearchItem(string item)
        {
            //表記ゆれ語群
            string errorWord = item;
            AlertInfo info = new AlertInfo();

            VariousItem.Possibility possibility;
            // A leading '▲' gives Normal, '●' gives High, and anything else gives Low. The marker
            // is removed so that it does not become part of the term.
            switch (errorWord[0])
            {
                case '▲':
                    errorWord = errorWord.Remove(0, 1);
                    possibility = VariousItem.Possibility.Normal;
                    break;
                case '●':
                    errorWord = errorWord.Remove(0, 1);
                    possibility = VariousItem.Possibility.High;
                    break;
                default:
                    possibility = VariousItem.Possibility.Low;
                    break;
            }

            // Tags are tested in the order CRITICAL, ERROR, WARNING, NOTICE, and the first one
            // found wins. Example: '●用語 [ERROR]使わないこと' gives the term '用語', High possibility,
            // Error level and the message '『用語』は使わないこと'.
            switch (errorWord)
            {
                case var a when a.Contains(CRITICALFORMAT):
                    info = ExtractMessage(errorWord, CRITICALFORMAT, AlertInfo.AlertLevel.Critical);
                    errorWord = info.ErrorWords[0];
                    break;
                case var a when a.Contains(ERRORFORMAT):
                    info = ExtractMessage(errorWord, ERRORFORMAT, AlertInfo.AlertLevel.Error);
                    errorWord = info.ErrorWords[0];

                    break;
                case var a when a.Contains(WARNINGFORMAT):
                    info = ExtractMessage(errorWord, WARNINGFORMAT, AlertInfo.AlertLevel.Warning);
                    errorWord = info.ErrorWords[0];
                    break;
                case var a when a.Contains(NOTICEFORMAT):
                    info = ExtractMessage(errorWord, NOTICEFORMAT, AlertInfo.AlertLevel.Notice);
                    errorWord = info.ErrorWords[0];
                    break;
                default:
                    // Without a tag, the whole row after the marker, including the delimiter and
                    // anything after it, becomes the search term. It gets Notice level and a fixed
                    // registered-term message.
                    info.SetErrorWords(new List<string>() { errorWord }, new List<string>());

                    info.Level = AlertInfo.AlertLevel.Notice;
                    info.Message = "『" + errorWord + "』" + "は登録された用語です。";
                    break;
            }

            return new UserDefinedItem()
            {
                Info = info,
                Item = errorWord,
                Possibility = possibility
            };
        }

        private static AlertInfo ExtractMessage(string txt, string splitWord, AlertInfo.AlertLevel level)
        {
            // Only the text before the first tag and the text between the first and second tag are
            // used. Trimming removes the delimiter that sits between the term and the tag.
            string[] token = txt.Split(new string[] { splitWord }, StringSplitOptions.None);
            var errorWord = token[0].Trim();
            var message = token[1].Trim();

            AlertInfo info = new AlertInfo()
            {
                Level = level
            };

            info.SetErrorWords(new List<string>() { errorWord }, new List<string>());

            info.Message = "『" + errorWord + "』" + "は" + message;
            return info;
        }

        /// <summary>
        /// 登録語の出現段落から結果を作る（一覧の表示名は登録語、説明はメッセージ）
        /// </summary>
        private static VariousItem CreateVariousItem(List<int> paragraphs, Description d, UserDefinedItem item)
        {
            // The term serves as both the display label and the search key, and the message comes
            // from the parsed AlertInfo.
            return new VariousItem(paragraphs, item.Item, item.Info.Message, item.Possibility, item.Info);
        }

        /// <summary>
        /// Passes both the Japanese and the English list paths; Search picks one of them by
        /// language.
        /// </summary>
        public List<VariousItem> Search(EvnelorConfig config)
        {
            return Search(config.TypoConfig.MixFilePath, config.TypoConfigEn.MixFilePath);
        }
    }
}
