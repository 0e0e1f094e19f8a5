/*
 * Takes the first run of claim text built from digits, dashes, separators, whitespace and the
 * characters of 請求項 and 補正, and removes separator wording and dash-joined 予納台帳. It then splits
 * what remains on ASCII spaces and turns each piece into either an inclusive range or a single
 * number. The per-piece results are concatenated in order, so duplicates are kept and nothing is
 * sorted.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using EVNELOR.Extensions;

namespace GALNOTO.EVNELOR.Model.Action.Claim {

	public class PickupDependNumbers2 {

		public PickupDependNumbers2() {

		}

		public static List<int> Execute(string input) {  

			// The bracket is a character class, so each of 請, 求, 項, 補 and 正 matches on its own;
			// the run ends at the first character outside the class.
			var allNumbersRegex = new Regex(@"請求項[0-9０-９\s\-－～、，,・請求項補正]+", RegexOptions.None);
			if (!allNumbersRegex.IsMatch(input)) return new List<int>();
			var values = allNumbersRegex.Match(input).Value;

			string[] splitted = SplitByRegex(values);
			return PickupNumbers(splitted);

		}

		static List<int> PickupNumbers(string[] input) {
			List<int> ret = new List<int>();
			foreach (string item in input) {
				var list = PickupNumbers(item);
				ret.AddRange(list);
			}
			return ret;
		}

		static IEnumerable<int> PickupNumbers(string input) {
			string ARABIAN_NUMBER = @"\d+";
			// The end of a range must repeat 請求項, as in "請求項2-請求項7", which gives
			// Enumerable.Range(2, 6) = 2..7. If the end is below the start, the count is negative
			// and Enumerable.Range throws ArgumentOutOfRangeException.
			Regex hyphenRegex = new Regex(@"請求項(" + ARABIAN_NUMBER + @")\s*" + @"([-－～])" + @"請求項(" + ARABIAN_NUMBER + @")\s*");
			Regex simpleRegex = new Regex(@"請求項(" + ARABIAN_NUMBER + @")\s*");

			// ハイフンパターン "請求項2-7"
			if (hyphenRegex.IsMatch(input)) {
				var m = hyphenRegex.Match(input);
				var start = ToInt(m.Groups[1].Value);
				var end = ToInt(m.Groups[3].Value);
				return Enumerable.Range(start, (end - start) + 1);
			}

			// 単数パターン "請求項2"
			if (simpleRegex.IsMatch(input)) {
				// Only the first number in a piece is taken, so "請求項1、請求項2" with no space between
				// gives just [1].
				var val = ToInt(simpleRegex.Match(input).Groups[1].Value);
				return new List<int>{val};
			}
			return new List<int>();
		}

		static int ToInt(string val) {
			return val.ToInt();
		}

		/// <summary>
		/// Strips the 補正 wording (and 請求項 followed by a separator) and removes 予納台帳 when followed by a dash. It then splits
		/// the rest into separate numbering items.
		/// </summary>
		static string[] SplitByRegex(string str) {
			string delimiterRegexPat = @"予納台帳[-－～]";

			// 不要な文字列を事前に置換
			var list = new List<string>();
			list.Add(@"請求項、");
			list.Add(@"請求項・");
			list.Add(@"請求項，");
			list.Add(@"補正、");
			list.Add(@"補正・");
			list.Add(@"補正，");
			list.Add(@"補正・");
			list.ForEach(c => str = str.Replace(c, string.Empty));

			// Any 補正 left after the separator forms above are removed.
			str = str.Replace(@"補正", string.Empty);
			var removeRegex = new Regex(delimiterRegexPat);
			str = removeRegex.Replace(str, string.Empty);


			// Only ASCII spaces split items, so full-width spaces and newlines stay inside a
			// piece.
			return str.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
		}

	}
}
