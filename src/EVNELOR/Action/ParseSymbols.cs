/*
 * Turns a text that names symbols into a list of separate symbol strings. Parse first deletes
 * whatever a fixed pattern matches, then tests the text against two shapes built from
 * ConstRegex.Symbol: a list of symbols and a range between two symbols. A list is split on
 * separator strings. A range is tried against hexadecimal, numeric and full-width alphabet
 * patterns, and every member from begin to end is produced. Text that fits neither shape comes
 * back as its only element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EVNELOR.Extensions;

namespace EVNELOR.Action
{
    public static class ParseSymbols
    {
        public static List<string> Parse(string s)
        {
            // Every later test, and the fallback result, uses this stripped text rather than s.
            string text = new Regex(StringDecoder.my(-101039932)).Replace(s, string.Empty);
            string symbolPattern = StringDecoder.my(-101036821) + ConstRegex.Symbol + StringDecoder.my(-101039923);

            var r_sym_sym_sym = new Regex(symbolPattern + StringDecoder.my(-101039878) + symbolPattern + StringDecoder.my(-101037152));
            var r_sym_sym = new Regex(symbolPattern + StringDecoder.my(-101039893) + symbolPattern);

            // The list shape is tested first. A text that matches both shapes is therefore split,
            // never expanded as a range.
            if (r_sym_sym_sym.IsMatch(text))
            {
                return ParseSym_Sym_Sym(text);
            }
            if (r_sym_sym.IsMatch(text))
            {
                return ParseSym_Sym(text);
            }
            // Even when stripping leaves an empty string, this path still returns exactly one
            // entry.
            return new List<string>() { text };
        }

        /// <summary>
        /// 範囲で表された記号のパース
        /// </summary>
        static List<string> ParseSym_Sym(string s)
        {
            // The hexadecimal shape is checked before the numeric ones, so a text that fits both
            // goes to the single-argument expander.
            var regex = new Regex(StringDecoder.my(-101039984));
            if (regex.IsMatch(s))
            {
                return ParseSym_Sym(regex.Match(s));
            }

            string beginPattern = StringDecoder.my(-101040023);
            string endPattern = StringDecoder.my(-101040096);
            string numberRange = beginPattern + StringDecoder.my(-101039893) + endPattern;
            string numberRangeWithSuffix = beginPattern + StringDecoder.my(-101031945) + endPattern + StringDecoder.my(-101032050);
            string numberRangeWithPrefix = StringDecoder.my(-101032009) + beginPattern + StringDecoder.my(-101032120) + endPattern;

            // The three numeric shapes are tried in fixed order. The kind passed tells the
            // expander whether to read a suffix group: kind 1 reads none, and kinds 2 and 3 read
            // it.
            regex = new Regex(numberRange);
            if (regex.IsMatch(s))
            {
                return ParseSym_Sym(1, regex.Match(s));
            }
            regex = new Regex(numberRangeWithSuffix);
            if (regex.IsMatch(s))
            {
                return ParseSym_Sym(2, regex.Match(s));
            }
            regex = new Regex(numberRangeWithPrefix);
            if (regex.IsMatch(s))
            {
                return ParseSym_Sym(3, regex.Match(s));
            }

            // Kind 1 pairs with AlphazetZenkaku and kind 2 with AlphazetCapitalZenkaku. The kind
            // must agree with T, or the expander adds nothing.
            string alphabetPattern = StringDecoder.my(-101032075);
            string lowerRange = alphabetPattern + StringDecoder.my(-101032186);
            string upperRange = alphabetPattern + StringDecoder.my(-101032205);

            regex = new Regex(lowerRange);
            if (regex.IsMatch(s))
            {
                return ParseSym_Sym<PickupSymbols.AlphazetZenkaku>(1, regex.Match(s));
            }
            regex = new Regex(upperRange);
            if (regex.IsMatch(s))
            {
                return ParseSym_Sym<PickupSymbols.AlphazetCapitalZenkaku>(2, regex.Match(s));
            }
            // The range shape matched in Parse, but none of the specific range patterns did, so
            // nothing is expanded.
            return new List<string>();
        }

        /// <summary>
        /// アルファベットの範囲を展開する
        /// </summary>
        static List<string> ParseSym_Sym<T>(int kind, Match match)
        {
            string prefix = match.Groups[StringDecoder.my(-101032260)].Value;
            // Begin and end are captured as enum member names of T and converted to their numeric
            // values. Enum.Parse throws ArgumentException if a capture is not a member name.
            int begin = (int)Enum.Parse(typeof(T), match.Groups[StringDecoder.my(-101032278)].Value);
            int end = (int)Enum.Parse(typeof(T), match.Groups[StringDecoder.my(-101032362)].Value);
            // A reversed range yields an empty list rather than throwing.
            if (begin > end)
            {
                return new List<string>();
            }
            int count = end - begin + 1;
            // Each value from begin to end inclusive is cast back to the enum and its name is
            // appended to prefix. For example, values 0 to 2 give three entries.
            return Enumerable.Range(begin, count).Aggregate(new List<string>(), (list, value) =>
            {
                if (kind == 1)
                {
                    list.Add(prefix + ((PickupSymbols.AlphazetZenkaku)value).ToString());
                }
                else if (kind == 2)
                {
                    list.Add(prefix + ((PickupSymbols.AlphazetCapitalZenkaku)value).ToString());
                }
                return list;
            });
        }

        /// <summary>
        /// 数字の範囲を展開する
        /// </summary>
        static List<string> ParseSym_Sym(int kind, Match match)
        {
            int begin = match.Groups[StringDecoder.my(-101032356)].Value.ToInt();
            int end = match.Groups[StringDecoder.my(-101032369)].Value.ToInt();
            // Only the begin capture decides whether all output numbers are full-width; how end is
            // written has no effect.
            bool isZenkaku = match.Groups[StringDecoder.my(-101032356)].Value.ContainsZenkakuNumber();
            string suffix = string.Empty;
            if (kind == 2 || kind == 3)
            {
                suffix = match.Groups[StringDecoder.my(-101032328)].Value;
            }
            // Example: begin 3, end 5 gives count 3 and the entries "3", "4", "5", each followed
            // by the suffix. Begin 5, end 3 gives count -1 and an empty list.
            int count = end - begin + 1;
            if (count < 1)
            {
                return new List<string>();
            }
            return Enumerable.Range(begin, count).Aggregate(new List<string>(), (list, value) =>
            {
                list.Add((isZenkaku ? value.ToZenkaku() : value.ToString()) + suffix);
                return list;
            });
        }

        /// <summary>
        /// 16進数の範囲を展開する
        /// </summary>
        static List<string> ParseSym_Sym(Match match)
        {
            var results = new List<string>();
            string prefix = match.Groups[StringDecoder.my(-101032352)].Value;
            int begin = match.Groups[StringDecoder.my(-101032356)].Value.ToInt();
            // Begin is read as a plain integer, but end is parsed as a HexNumberZenkaku member
            // name and must be one.
            int end = (int)Enum.Parse(typeof(PickupSymbols.HexNumberZenkaku), match.Groups[StringDecoder.my(-101032369)].Value);
            // Values up to 9 are written as full-width digits and values from 10 as enum names.
            // For example, begin 8 and end 11 give 8 and 9 as digits, then the names for 10 and
            // 11.
            for (int number = begin; number <= 9; number++)
            {
                results.Add(prefix + number.ToZenkaku());
            }
            for (int number = 10; number <= end; number++)
            {
                results.Add(prefix + ((PickupSymbols.HexNumberZenkaku)number).ToString());
            }
            return results;
        }

        /// <summary>
        /// 「Ａ、Ｂ、ＣおよびＤ」のパース
        /// </summary>
        static List<string> ParseSym_Sym_Sym(string s)
        {
            // Empty pieces are dropped, but the pieces are not trimmed.
            return s.Split(new[] { StringDecoder.my(-101032339), StringDecoder.my(-101032422) }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }
}
