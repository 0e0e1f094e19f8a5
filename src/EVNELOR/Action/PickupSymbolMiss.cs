/*
 * Finds symbols that occur in a description's paragraphs where no definition for them is present,
 * and reports each as a TwoElementItem. Execute stores the description in _descrip; ExecuteInner
 * then builds the paragraph groups and one MissEntry per distinct raw symbol. For each entry it
 * keeps the paragraphs where the symbol occurs in a non-math line and neither class-level regex
 * matches. _descrip must be set by Execute before GetGroups and CreateGroup read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Extensions;

namespace EVNELOR.Action
{
    public class PickupSymbolMiss
    {
        private EVNELOR.Data.Description _descrip;
        private object lockObj = new object();

        /// <summary>
        /// Both regexes are tested against the whole paragraph text and do not contain the symbol,
        /// so a match of either excludes that paragraph for every symbol.
        /// </summary>
        private static Regex regexForImplicitDefinitions = new Regex(
          string.Concat(StringDecoder.my(-101033580), ConstRegex.searchException, StringDecoder.my(-101033593)));

        private static Regex regexForUsages = new Regex(
          string.Concat(StringDecoder.my(-101033588), ConstRegex.searchException, StringDecoder.my(-101033566)));

        /// <summary>
        /// 定義の抜け漏れを検知する
        /// </summary>
        /// <param name="descrip">明細書</param>
        /// <param name="list">記号リスト</param>
        public List<VariousItem> Execute(EVNELOR.Data.Description descrip, SymbolNameList list)
        {
            // Kept in a field so GetGroups and CreateGroup can read it later; each call replaces
            // the description from the previous call.
            _descrip = descrip;
            var resultList = new List<VariousItem>();
            // Without paragraph numbers the whole text is checked as a single paragraph 0.
            if (_descrip.IsNonParagraphNumber)
            {
                resultList = ExecuteInner(list, true);
            }
            else
            {
                resultList = ExecuteInner(list, false);
            }
            return resultList;
        }

        private List<VariousItem> ExecuteInner(SymbolNameList symbols, bool nonParagraphMode)
        {
            List<Paragraph2> groups;
            // Any exception gives an empty result, so one bad paragraph clears every finding.
            try
            {
                groups = GetGroups(nonParagraphMode);
                List<MissEntry> records = GetRecords(symbols);
                var resultList = new List<VariousItem>();
                records.ForEach(record =>
                {
                    // A paragraph is reported once for each symbol found in it, so a paragraph
                    // with two unmatched symbols gives two items; the label is the symbol followed
                    // by its related names in parentheses.
                    groups
                        .Where(group => GetWatchString(group.GetItem(), record.GetSymbolName()))
                        .Where(group => !regexForImplicitDefinitions.IsMatch(group.GetItem()) && !regexForUsages.IsMatch(group.GetItem()))
                        .ToList()
                        .ForEach(group => resultList.Add(new TwoElementItem(
                          record.GetSymbolName() + "(" + record.GetRelatedNames() + ")", group.GetParagraphNumber(), group.GetItem(),
                          "記号" + record.GetSymbolName() + "に対する定義がありません")));
                });
                return resultList;
            }
            catch (Exception)
            {
            }
            // Only reached through the catch above.
            return new List<VariousItem>();
        }

        private List<MissEntry> GetRecords(SymbolNameList symbols)
        {
            // Distinct gives one entry per raw symbol, but related names are built from the full
            // list, so a raw symbol listed twice appears twice in its own related names.
            return symbols.SNList
              .Select(symbol => symbol.SymbolRaw)
              .Distinct()
              .Select(symbolName =>
              {
                  var entry = new MissEntry();
                  entry.Setting(symbolName, JoinSymbolNames(symbolName, symbols.SNList.ToList()));
                  return entry;
              })
              .ToList();
        }

        private string JoinSymbolNames(string symbolName, List<SymbolName> symbols)
        {
            // StartsWith also pulls in longer symbols that share this prefix, so 10 also lists
            // 100.
            IOrderedEnumerable<string> names = symbols
                .Where(symbol => symbol.SymbolRaw.StartsWith(symbolName, StringComparison.Ordinal))
                .Select(symbol => symbol.SymbolRaw)
                .OrderBy(name => name);
            // Sorting uses the default string comparer, which is culture-sensitive, unlike the
            // ordinal prefix test above.
            return string.Join(StringDecoder.my(-101033555), names.ToArray());
        }

        private List<Paragraph2> GetGroups(bool nonParagraphMode)
        {
            var groups = new List<Paragraph2>();
            if (nonParagraphMode)
            {
                var text = _descrip.Text;
                // Number 0 marks the single whole-text group used when paragraph numbers are
                // absent.
                var paragraph = new Paragraph2();
                paragraph.Setting(0);
                paragraph.Setting(text);
                groups.Add(paragraph);
            }
            else
            {
                int begin = _descrip.BeginEmbodiment;
                int end = _descrip.EndEmbodiment;
                // The embodiment range is inclusive at both ends; an end below begin-1 makes
                // Enumerable.Range throw.
                groups = Enumerable.Range(begin, end - begin + 1).Select(CreateGroup).ToList();
            }
            return groups;
        }

        private bool GetWatchString(string text, string symbolName)
        {
            // Blank lines and lines matching ConstRegex.Math are dropped, so a symbol seen only in
            // such lines does not count as present.
            var lines =
               text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Where(line => line.Trim() != string.Empty)
               .Where(line => new Regex(ConstRegex.Math).IsMatch(line) == false);
            // symbolName is placed into the pattern as is, so its characters are read as regex
            // syntax.
            var linePattern = new Regex(StringDecoder.my(-101033638) + symbolName + StringDecoder.my(-101033613));
            // True as soon as one match is found in any kept line; the lazy chain stops there.
            return lines.Select(line => linePattern.Matches(line)).SelectMany(matches => matches.Cast<Match>()).Any(match => true);
        }

        private Paragraph2 CreateGroup(int i)
        {
            var toret = new Paragraph2();
            toret.Setting(i);
            // An exception from GetParagraph propagates to ExecuteInner, where it turns the whole
            // result empty.
            toret.Setting(_descrip.GetParagraph(i));
            return toret;
        }

        /// <summary>
        /// Pairs a symbol with its joined related names; the getters return null until Setting has
        /// run.
        /// </summary>
        internal sealed class MissEntry
        {
            private string symbolName;
            private string relatedNames;

            public void Setting(string name, string related)
            {
                symbolName = name;
                relatedNames = related;
            }

            public string GetSymbolName() => symbolName;

            public string GetRelatedNames() => relatedNames;
        }

        /// <summary>
        /// Pairs a paragraph number with its text; the two Setting overloads are chosen by argument
        /// type and can be called in either order.
        /// </summary>
        internal sealed class Paragraph2
        {
            private int paragraphNumber;
            private string item;

            public void Setting(int number)
            {
                paragraphNumber = number;
            }

            public void Setting(string text)
            {
                item = text;
            }

            public int GetParagraphNumber() => paragraphNumber;

            public string GetItem() => item;
        }
    }
}
