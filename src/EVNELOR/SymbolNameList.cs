/*
 * Collects SymbolName entries and flags those whose names or symbols point to inconsistent naming.
 * The paragraph-numbered Add merges a repeat of the same name and raw symbol into the existing
 * entry; the other Add and AddRange append without checks. The two symbol sorts then run three
 * passes in a fixed order. First, entries whose combined text matches another's after a 《-led
 * pattern is stripped are merged and removed. Next, same-symbol entries with different names get
 * IsDuplicative. Last, same-symbol entries whose combined text contains another's get
 * IsMaybeDuplicative. IsForClaimCheck switches the second pass to a variant that also uses each
 * entry's first Items1 value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Data;

namespace EVNELOR
{
    /// <summary>
    /// 表記ゆれの判定リストクラス。
    /// </summary>
    public class SymbolNameList
    {
        /// <summary>
        /// The sorts that use OrderBy assign a new list here, so a list obtained from SNList before
        /// such a sort no longer reflects the order or removals afterwards.
        /// </summary>
        List<SymbolName> symbolNameList = new List<SymbolName>();
        public SymbolNameList()
        {
        }

        public List<SymbolName> SNList
        {
            get
            {
                return symbolNameList;
            }
        }

        /// <summary>
        /// 請求項用である場合にtrue
        /// </summary>
        public Boolean IsForClaimCheck { get; set; }

        public void Add(SymbolName inputSName, int inputPNum)
        {
            // An entry with an empty name or symbol, or with the symbol 符号なし, is dropped. Null
            // values are not equal to the empty string and pass this check.
            if (inputSName.Name == string.Empty
                || inputSName.SymbolRaw == string.Empty
                || inputSName.SymbolRaw == "符号なし")
            {
                return;
            }


            // A match needs both the name and the raw symbol to be equal. The return inside the
            // delegate only ends that one callback, so every matching entry gets the paragraph.
            if (symbolNameList.Count != 0 && symbolNameList.Exists(t => t.Name == inputSName.Name && t.SymbolRaw == inputSName.SymbolRaw))
            {
                symbolNameList.ForEach(delegate (SymbolName t)
                {
                    if (t.Name == inputSName.Name && t.SymbolRaw == inputSName.SymbolRaw)
                    {
                        t.AddParagraphNumberSafe(inputPNum);
                        return;
                    }
                }
                );
                return;
            }

            // The caller's object itself is stored and given its first paragraph, so later changes
            // to that object show in the list.
            inputSName.AddParagraphNumberSafe(inputPNum);
            symbolNameList.Add(inputSName);
        }

        /// <summary>
        /// 英語の符号を、符号リストの型にして追加する。
        /// </summary>
        public void AddRange(IEnumerable<SymbolNameEn> symbolNames)
        {
            foreach (var symbolNameEn in symbolNames)
            {
                symbolNameList.Add(symbolNameEn.ConvertToSymbolName());
            }
        }

        public void Add(SymbolName symbolName)
        {
            // Appends without the empty-value and duplicate checks of the other Add.
            symbolNameList.Add(symbolName);
        }

        /// <summary>
        /// リストを複製する。
        /// </summary>
        public SymbolNameList Clone()
        {
            var snl = new SymbolNameList();
            // Only the list is new; both lists hold the same SymbolName objects, so flags or
            // paragraphs changed through one are visible through the other.
            this.symbolNameList.ForEach(t => snl.Add(t));
            return snl;
        }

        /// <summary>
        /// 符号でソートする
        /// </summary>
        public void SortBySymbolThenByCount()
        {
            // OrderBy is stable, so within one sort key the highest WordFrequency comes first and
            // ties keep their earlier order.
            this.symbolNameList = this.symbolNameList.Select(t => t).OrderBy(t => t.SymbolForSort).ThenByDescending(t => t.WordFrequency).ToList();

            // Merging runs before flagging, so removed entries take no part in the duplicate
            // checks and their paragraphs are counted on the entry that is kept.
            RemoveSymbolWithReference();

            SetDuplicativeSymbolName();

            this.SameNameSWithSNameMaybeDuplicative();
        }

        /// <summary>
        /// 符号でソートする
        /// </summary>
        public void SortBySymbol()
        {
            // List.Sort is not stable, so entries with equal keys may come out in any order.
            // WordFrequency plays no part here.
            this.symbolNameList.Sort((a, b) => a.SymbolForSort.CompareTo(b.SymbolForSort));

            RemoveSymbolWithReference();

            SetDuplicativeSymbolName();

            this.SameNameSWithSNameMaybeDuplicative();
        }

        /// <summary>
        /// 名称→符号の順でソートする
        /// </summary>
        public void SortBySymbolNameAndBySymbol()
        {
            // Only reorders; no flag passes run, so flags keep the values from earlier passes.
            this.symbolNameList = this.symbolNameList.ToList().OrderBy(t => t.Name).ThenBy(t => t.SymbolForSort).ToList();
        }

        /// <summary>
        /// 名称＋符号が存在しており、符号名称が全く同じものをMayBeで登録する。
        /// 単体では、符号名称の自動生成のためこのバグは吸収できないため、複数の場合のみに対応している。
        /// 
        /// 符号付きの名称が多い場合の対応は、名称だけの表記ゆれの問題であるため、以下の表記ゆれの抽出処理が表記寄っているかどうか調べる
        /// に対応させること。
        /// </summary>
        private void SameNameSWithSNameMaybeDuplicative()
        {
            for (int i = 0; i < symbolNameList.Count; i++)
            {
                for (int j = 0; j < symbolNameList.Count; j++)
                {
                    // Every ordered pair is checked. For example, 第1回転軸（12） contains 回転軸（12）, and
                    // both have the symbol （12）, so both entries are flagged.
                    if (i != j && symbolNameList[i].NameWithSymbol.Contains(symbolNameList[j].NameWithSymbol))
                    {
                        if (symbolNameList[i].SymbolRaw == symbolNameList[j].SymbolRaw)
                        {
                            // This flag is only ever set, never cleared, so a repeated call keeps
                            // earlier results.
                            symbolNameList[i].IsMaybeDuplicative = true;
                            symbolNameList[j].IsMaybeDuplicative = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 《作用領域画像》を取り除き、名称＋符号が同じである場合は、削除する。
        /// </summary>
        void RemoveSymbolWithReference()
        {
            var r = new Regex("《" + ConstRegex.frontGomi + ")");
            for (int i = 0; i < symbolNameList.Count; i++)
            {
                // Text matched by the pattern is removed only from entry i's combined string.
                // Entry j is compared with its combined string unchanged.
                var nameForCheckReference = r.Replace(symbolNameList[i].NameWithSymbol, string.Empty);
                for (int j = 0; j < symbolNameList.Count; j++)
                {
                    if (i != j)
                    {
                        if (!nameForCheckReference.Equals(symbolNameList[j].NameWithSymbol))
                            continue;
                        else
                        {
                            // The removed entry's paragraphs are merged through
                            // AddParagraphNumberSafe, so the kept entry gains no repeats.
                            symbolNameList[i].IsDelete = true;
                            symbolNameList[i].ParagraphNumbers.ForEach(k => symbolNameList[j].AddParagraphNumberSafe(k));
                        }
                    }
                }
            }
            // Deletion waits until both loops finish so that the indexes stay valid during the
            // scan.
            this.symbolNameList.RemoveAll(t => t.IsDelete);
        }

        /// <summary>
        /// 符号は同じだが、名前が違うものを検知する。
        /// 『回転イン22』と『回転インを22』は文字が同じであるため検知されないようにする必要がある。
        /// </summary>
        public void SetDuplicativeSymbolName()
        {
            if (IsForClaimCheck)
            {
                SetDuplicativeClaimName();
                return;
            }

            for (int i = 0; i < symbolNameList.Count; i++)
            {
                for (int j = 0; j < symbolNameList.Count; j++)
                {
                    if (i != j)
                    {
                        // Raw symbols are compared as exact text, so （12） and (12) count as
                        // different symbols.
                        if (symbolNameList[i].SymbolRaw == symbolNameList[j].SymbolRaw)
                        {
                            var iName = symbolNameList[i].Name;
                            var jName = symbolNameList[j].Name;

                            // A name that ends with the other is treated as the same term. 第1回転軸
                            // and 回転軸 are not flagged, but 回転軸 and 回転体 are; each entry of that
                            // pair is flagged when its own index is i.
                            if (!iName.EndsWith(jName) && !jName.EndsWith(iName))
                            {
                                symbolNameList[i].IsDuplicative = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// symbolListすべての中で同符号のデータが複数ある場合でかつ符号名称が異なるものに印を付ける
        /// </summary>
        void SetDuplicativeClaimName()
        {
            for (int i = 0; i < symbolNameList.Count; i++)
            {
                // Each symbol of a multi-symbol entry is checked separately, so an entry holding
                // 12、13 is compared with the entries holding 12 and then with those holding 13.
                symbolNameList[i].Symbols.ForEach(symbol =>
                {
                    SymbolNameList snlWeedOut = new SymbolNameList();

                    // ①「同符号」候補を抽出
                    if (this.symbolNameList.Exists(s => s.Symbols.Exists(t => t == symbol)))
                    {
                        snlWeedOut = new SymbolNameList();
                        // The collected set always includes the current entry, since it holds the
                        // symbol being checked.
                        this.symbolNameList.ForEach(t => { if (t.Symbols.Exists(v => v == symbol)) snlWeedOut.Add(t); });
                    }
                    else
                        return;

                    String targetName = String.Empty;

                    // ②動詞以外（体言系）のみ残す
                    var items1List = snlWeedOut.SNList.Select(t => t.Items1.FirstOrDefault()).ToList();
                    // Uses the first Items1 element as the word class; an entry without one counts
                    // as not 動詞. If every entry is 動詞, nothing is flagged.
                    if (items1List.Exists(t => t != "動詞"))
                    {
                        // targetName is overwritten for each non-動詞 value, so the last such value
                        // decides it. IndexOf returns the first entry holding that value, so for
                        // repeated values that earlier entry's name is used.
                        items1List.ForEach(t =>
                        {
                            if (t != "動詞")
                                targetName = snlWeedOut.SNList[items1List.IndexOf(t)].Name;
                        });
                    }
                    else
                        return;

                    // ③残った名称が共通しているものは表記揺れ対象から除外
                    foreach (var name in snlWeedOut.SNList.Select(t => t.Name))
                    {
                        // The chosen target name is never compared with itself, so its own entries
                        // keep whatever flag they already had.
                        if (name == targetName)
                            continue;
                        else
                        {
                            // Names are matched literally, so similarity means either name is
                            // found within the other.
                            var isSimilar = Regex.IsMatch(name, Regex.Escape(targetName));
                            if (!isSimilar)
                                isSimilar = Regex.IsMatch(targetName, Regex.Escape(name));

                            // Every collected entry with this name gets the flag. The first
                            // dissimilar name stops the loop, so later names keep their earlier
                            // flags.
                            snlWeedOut.SNList.Where(t => t.Name == name).ToList().ForEach(t => t.IsDuplicative = !isSimilar);

                            // IsDuplicative is assigned rather than only set, so a later symbol or
                            // entry pass can clear a flag that an earlier pass set.
                            if (isSimilar)
                                continue;

                            break;
                        }
                    }
                }
                );
            }
        }


    }
}
