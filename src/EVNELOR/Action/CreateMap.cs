/*
 * Builds a map of section titles for a Description. Titles listed in an external file are kept
 * when they occur in the description text; they come first and have empty paragraph lists.
 * Headings written as ■ paragraphs follow, each with the range of paragraph indices it covers up
 * to the next heading. MapData is a struct, but its Paragraphs list is a reference, so
 * TidyUpParagraphItem fills the same lists that CreateMapBase created.
 */
using System;
using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using EVNELOR.Extensions;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

namespace EVNELOR.Action
{
    public class CreateMap
    {
        /// <summary>
        /// field
        /// </summary>
        readonly Description _description;

        readonly string _titleListFilePath;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="descrip"></param>
        /// <param name="titleListFilePath"></param>
        public CreateMap(Description descrip, string titleListFilePath)
        {
            _description = descrip;
            _titleListFilePath = titleListFilePath;
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <returns></returns>
        public List<MapData> Execute()
        {
            // A paragraph matches only if the whole of it is ■ followed by non-whitespace
            // characters, so each matching paragraph gives exactly one heading.
            Regex regex = new Regex(@"^■[\S]*$"); // 「■」にマッチ
            // Inside a character class | is literal, so this strips ■, | and half-width spaces
            // from the title.
            Regex regexExcept = new Regex(@"[■| ]");
            var headings = CreateMapBase(regex, regexExcept);

            var titles = CreateMapBase(_titleListFilePath);
            // File titles come first and headings are appended after them; only the headings carry
            // paragraph ranges.
            titles.AddRange(headings);

            return titles;
        }

        /// <summary>
        /// 実行メソッド
        /// </summary>
        /// <param name="regex"></param>
        /// <param name="regexExcept"></param>
        /// <returns></returns>
        List<MapData> CreateMapBase(Regex regex, Regex regexExcept)
        {
            var resultList = new List<MapData>();

            // The index is the paragraph's position in _description.Paragraph and becomes the
            // heading's first paragraph.
            _description.Paragraph
            .Select((element, index) => new { element, index }).ToList()
            .ForEach(item =>
            {
                if (regex.IsMatch(item.element) == true)
                {
                    regex.Matches(item.element).Cast<Match>().ToList().ForEach(m =>
                    {
                        var mapData = new MapData()
                        {
                            title = regexExcept.Replace(m.Value, string.Empty),
                            Paragraphs = new List<int>() { item.index },
                            IsAlert = false,
                            IsWarning = false
                        };
                        resultList.Add(mapData);
                    });
                }
            });
            resultList = TidyUpParagraphItem(resultList);
            
            return resultList;
        }

        /// <summary>
        /// Paragraphs列を整形する
        /// </summary>
        /// <param name="mapDatas"></param>
        /// <returns></returns>
        List<MapData> TidyUpParagraphItem(List<MapData> mapDatas)
        {
            var lastIndex = 0;
            switch (_description.Language)
            {
                case Language.Japanease:
                    // A language other than these two leaves lastIndex at 0, so the last heading's
                    // range below would be empty or negative.
                    lastIndex = _description.ParagraphCount - 1;
                    break;

                case Language.English:
                    lastIndex = _description.DescriptionEn.ParagraphCount - 1;
                    break;
            }

            // 一旦、配列にしていたのを、最終的な段落数から、Paragraphsを計算するように変更。
            // 予めParagraphsを初期化していたものを、手動で最大値を取得して設定する方式
            return mapDatas.Select((item, index) =>
            {
                // The last heading receives every paragraph from its own start to the end.
                if (index == mapDatas.Count - 1)
                {
                    // Example: headings starting at 2 and 5 with lastIndex 9; the last one gets
                    // Range(6, 4), that is 6 to 9, giving [5, 6, 7, 8, 9].
                    item.Paragraphs.AddRange(Enumerable.Range(item.Paragraphs.First() + 1, lastIndex - item.Paragraphs.First()));
                }
                else
                    for (int j = item.Paragraphs.First() + 1; j < mapDatas[index + 1].Paragraphs.First(); j++)
                    {
                        // Every heading except the last gets the indices after its start up to,
                        // but not including, the next heading's start, so the heading at 2 gets
                        // [2, 3, 4]. This depends on the headings being in paragraph order, which
                        // CreateMapBase produces.
                        item.Paragraphs.Add(j);
                    }

                return item;

            }).ToList();
        }

        /// <summary>
        /// タイトルリストファイルから、
        /// </summary>
        /// <param name="titleListFilePath"></param>
        /// <returns></returns>
        List<MapData> CreateMapBase(string titleListFilePath)
        {
            // A missing file gives no titles rather than an error.
            if (File.Exists(titleListFilePath) == false) return new List<MapData>();

            var titleList = File.ReadAllLines(titleListFilePath);
            var text = _description.Text.DeleteHalfAndFullWidthSpaces();

            // Lines starting with 【 keep the characters from index 1 through Length - 3, dropping
            // the first character and the last two. A title is kept only if it occurs in the text
            // returned by DeleteHalfAndFullWidthSpaces.
            var first = titleList.Where(t => t.StartsWith("【"))
                .Select(t => t.Substring(1, t.Length - 3))
                .Where(t => text.Contains(t))
                .Select(t => new MapData()
                {
                    title = t,
                    Paragraphs = new List<int>(),
                    IsAlert = false,
                    IsWarning = false
                });

            // Lines starting with ● drop only that first character.
            var second = titleList.Where(t => t.StartsWith("●"))
                .Select(t => t.Substring(1, t.Length - 1))
                .Where(t => text.Contains(t))
                .Select(t => new MapData()
                {
                    title = t,
                    Paragraphs = new List<int>(),
                    IsAlert = false,
                    IsWarning = false
                });

            var resultList = new List<MapData>();
            resultList.AddRange(first);
            resultList.AddRange(second);
            return resultList;
        }

        /// <summary>
        /// 構造体
        /// </summary>
        public struct MapData
        {
            /// <summary>
            /// 領域のタイトル
            /// </summary>
            public string title;

            /// <summary>
            /// 段落の配列
            /// </summary>
            public List<int> Paragraphs;

            /// <summary>
            /// Every MapData built in this class sets IsAlert and IsWarning to false.
            /// </summary>
            public bool IsAlert;

            public bool IsWarning;
        }
    }
}
