/*
 * Extracts the claim numbers that a piece of claim wording refers to. It builds a fixed set of
 * regular expressions from shared fragments, tests them in a set order, and lets the first one
 * that matches decide how numbers are pulled out. Each branch converts captured digit strings with
 * ToInt and appends them to one list; only the 補正 range branch sorts that list. The patterns are
 * rebuilt on every call and no state outlives it.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using EVNELOR.Extensions;

namespace GALNOTO.EVNELOR.Model.Action.Claim {

	public class PickupDependNumbers {

		public PickupDependNumbers() {

		}

		/// <summary>
		/// Tries the patterns in the order written, and only the first matching branch adds
		/// numbers. Reordering the branches changes the result for inputs that several patterns
		/// accept. The single-number patterns r1 and r1_or, which accept any 請求項N, come last.
		/// Returns an empty list when nothing matches.
		/// </summary>
		public static List<int> Execute(string input) {

			var ret = new List<int>();
			// The claim prefix used by nearly every pattern below, and stripped from joined
			// captures before they are split into numbers.
			var a = @"請求項";

			string ARABIAN_NUMBER = @"\d+";
			// Each use of this fragment adds one numbered capture group, so the group indices read
			// in the branches below count these groups from left to right.
			string ARABIAN_NUMBER_BRUCKET = @"(" + ARABIAN_NUMBER + @")";

			// 中黒
			string NAKAKURO    = @"[、・,，]";
			string NAKAKURO3   = @"[、・]";
			// Used inside a repeated group in r2_or, giving (\d+[、・,，]|and)+, so each repetition
			// is either a number with a separator or the word and.
			string NAKAKURO_OR = NAKAKURO + @"|and";
			string NAKAKURO2   = @"[、,，・]";

			// Absorbs one required 請求項 plus optional repeated prefixes that may sit between the
			// two ends of a range.
			string cancel = @"(?:請求項)(?:" + a + @"、)?(?:" + a + NAKAKURO + @")?";
			string a0to1  = @"(?:" + a + @")?";

			Regex r1 = new Regex(a + ARABIAN_NUMBER_BRUCKET);
			Regex r1_or = new Regex(@"(" + a + @"|and)\s*" + ARABIAN_NUMBER_BRUCKET);

			Regex r2 = new Regex(@"補正"+NAKAKURO+@" *" + ARABIAN_NUMBER_BRUCKET + a0to1 + cancel + @"\s*" + ARABIAN_NUMBER_BRUCKET + NAKAKURO + @" *" + ARABIAN_NUMBER_BRUCKET + a0to1 + cancel + ARABIAN_NUMBER_BRUCKET);
			Regex r2_or = new Regex(@"補正"+NAKAKURO+@" *" + ARABIAN_NUMBER_BRUCKET + a0to1 + cancel + @"\((" + ARABIAN_NUMBER + NAKAKURO_OR + @")+" + ARABIAN_NUMBER + @"\)");

			// Example: "請求項及び請求項3" captures 3.
			Regex r3 = new Regex(@"(?:" + a + @"及び" + a + @")+" + ARABIAN_NUMBER_BRUCKET);
			Regex r4 = new Regex(@"(?:" + a + @"及び)+"+ ARABIAN_NUMBER_BRUCKET + a + @"及び" + ARABIAN_NUMBER_BRUCKET);

			Regex r5 = new Regex(@"(?:" + a + @"及び" + a + @")+" + ARABIAN_NUMBER_BRUCKET + NAKAKURO + @" *" + ARABIAN_NUMBER_BRUCKET);
			Regex r6 = new Regex(@"(?:" + a + @"及び) *"+ ARABIAN_NUMBER_BRUCKET + NAKAKURO + @" *" + ARABIAN_NUMBER_BRUCKET + a + @"及び" + ARABIAN_NUMBER_BRUCKET);

			Regex r6_2 = new Regex(@"(?:" + a + @"及び) *"+ ARABIAN_NUMBER_BRUCKET + NAKAKURO + @"* *" + ARABIAN_NUMBER_BRUCKET + NAKAKURO + @" *" + ARABIAN_NUMBER_BRUCKET + a + @"及び" + ARABIAN_NUMBER_BRUCKET);
			Regex r7 = new Regex(@"(?:" + a + @"及び)+" + ARABIAN_NUMBER_BRUCKET + @" *"+ NAKAKURO + @" *" + ARABIAN_NUMBER_BRUCKET + a + @"及び" + ARABIAN_NUMBER_BRUCKET);

			// Example: "請求項1、2、3、、4" captures 1, 2, 3 and 4, and the r8 branch adds them in that
			// order.
			Regex r8 = new Regex(a + ARABIAN_NUMBER_BRUCKET + NAKAKURO + ARABIAN_NUMBER_BRUCKET + NAKAKURO + @" *" + ARABIAN_NUMBER_BRUCKET + NAKAKURO + NAKAKURO + @" *" + ARABIAN_NUMBER_BRUCKET);


			Regex r7_5 = new Regex(a + @"及び (\d+) *、? *(\d+)、? *(\d+)、? *及び(\d+)");

			Regex r9_2 = new Regex(@"(" + a + @")+" + ARABIAN_NUMBER_BRUCKET + a + @"及び" + ARABIAN_NUMBER_BRUCKET);


			// Holds six number groups, but the r10_1 branch reads only groups 1 and 2.
			Regex r10_1 = new Regex(@"補正" + NAKAKURO3 + @" *" + ARABIAN_NUMBER_BRUCKET + a0to1 + cancel + @"\s*" + ARABIAN_NUMBER_BRUCKET + @" *"  + NAKAKURO + @" *" + ARABIAN_NUMBER_BRUCKET + a0to1 + cancel + @"\s*" + ARABIAN_NUMBER_BRUCKET + @" *"  + NAKAKURO + @" *" + ARABIAN_NUMBER_BRUCKET + a0to1 + cancel + ARABIAN_NUMBER_BRUCKET);

			// Three alternatives; only the first has a capture group, so a match on either of the
			// others leaves group 1 empty.
			Regex r11_2 = new Regex(@".*予納台帳請求項" + ARABIAN_NUMBER_BRUCKET + NAKAKURO + @"*他*" + @".*納付書のとおり8200円を納付|請求項5000円|予納台帳納付額[0-9]+");

			// Greedy backtracking leaves the last digit to group 2, so "請求項123、" captures "12" and
			// "3".
			Regex r12_1 = new Regex(@"請求項" + ARABIAN_NUMBER_BRUCKET + ARABIAN_NUMBER_BRUCKET + NAKAKURO);
			Regex r13 = new Regex(@"納付書" + @"請求項" + ARABIAN_NUMBER_BRUCKET + NAKAKURO + NAKAKURO + @"*" + ARABIAN_NUMBER_BRUCKET + NAKAKURO + NAKAKURO+ @"*" + ARABIAN_NUMBER_BRUCKET);

			if (r3.IsMatch(input) || r4.IsMatch(input)) {

				System.Action<string> action = t => {
					ret.Add(t.ToInt());
				};
				// When both patterns match, r3 wins.
				var match = (r3.IsMatch(input)) ? r3 : r4;
				// 中黒1対1パターン（前段)
				var left = new List<string>(string.Join(@"、", match.Match(input).Groups.Cast<Group>().Skip(1).Select(g => g.Value)).Replace(a, string.Empty).Replace(@"及び",@"、").Replace(NAKAKURO3, @"、").Split(new string[] { @"、"}, StringSplitOptions.RemoveEmptyEntries));
				left.ForEach(action);

			} else if (r5.IsMatch(input)) {

				var match = r5;

				foreach(var capture in match.Match(input).Groups["ARABIAN_NUMBER"].Captures) {
					ret.Add(((Capture)capture).Value.ToInt());
				}
				// 中黒1対1パターン（前段)

				System.Action<string> action = t => {
					ret.Add(t.ToInt());
				};

				// Only group 1 is read, so "請求項及び請求項3、4" adds just 3.
				var left = new List<string>(match.Match(input).Groups[1].Value.Replace(a, string.Empty).Replace(@"及び",@"、").Replace(NAKAKURO3, @"、").Split(new string[] { @"、"}, StringSplitOptions.RemoveEmptyEntries));
				left.ForEach(action);

			} else if (r6.IsMatch(input) || r6_2.IsMatch(input)) {

				var match = r6.IsMatch(input) ? r6 : r6_2;

				System.Action<string> action = t => {
					ret.Add(t.ToInt());
				};

				// Commas are normalised to 、 and the prefix is stripped before splitting. Example:
				// r6 on "請求項及び 1、2請求項及び3" gives [1, 2, 3].
				var left = new List<string>(string.Join(@"、", match.Match(input).Groups.Cast<Group>().Skip(1).Select(g => g.Value)).Replace(NAKAKURO3, @"、").Replace(NAKAKURO2, @"、").Replace(NAKAKURO, @"、").Replace(',', '、').Replace('，', '、').Replace(a, string.Empty).Split('、'));
				left.ForEach(action);

			} else if (r7_5.IsMatch(input)) {

				var match = r7_5;
				// All four captures are added in pattern order.
				foreach(var capture in match.Match(input).Groups.Cast<Group>().Skip(1)) {
					ret.Add(capture.Value.ToInt());
				}

			} else if (r11_2.IsMatch(input)) {
				var match = r11_2;
				var left  = match.Match(input).Groups[1].Value;
				// The pattern has one group: its one number is the claim, and the other
				// alternatives name no claim.
				if (left != string.Empty) ret.Add(left.ToInt());
			} else if (r2.IsMatch(input) || r2_or.IsMatch(input)) {
				// 中黒1パターン

				var match = r2.IsMatch(input) ? r2 : r2_or;

				// Groups 1 and 2 bound an inclusive range, and group 3 is added on its own.
				// Example: "補正、1請求項5、7請求項9" yields 1..5 and 7, so [1, 2, 3, 4, 5, 7]; the fourth
				// number, 9, is not used. When left exceeds right, the loop adds nothing.
				var left = match.Match(input).Groups[1].Value;
				var right = match.Match(input).Groups[2].Value;
				for (int i = left.ToInt(); i <= right.ToInt(); i++) ret.Add(i);

				var third = match.Match(input).Groups[3].Value;
				ret.Add(third.ToInt());
				ret = ret.OrderBy(t => t).ToList();


			} else if (r8.IsMatch(input)) {
				var match = r8;
				foreach(var capture in match.Match(input).Groups.Cast<Group>().Skip(1)) {
					ret.Add(capture.Value.ToInt());
				}
			} else if (r12_1.IsMatch(input)) {
				var match = r12_1;
				// The two groups split one written number between them.
				string secondStr = match.Match(input).Groups[1].Value + match.Match(input).Groups[2].Value;

				ret.Add(secondStr.ToInt());

			} else if (r13.IsMatch(input)) {
				var match = r13;
				// Only the first of the three captured numbers is kept.
				string numberStr = match.Match(input).Groups[1].Value;

				ret.Add(numberStr.ToInt());
			} else if (r9_2.IsMatch(input)) {
				var match = r9_2;
				// Group 1 is the repeated 請求項; the numbers are groups 2 and 3.
				var secondNumber = match.Match(input).Groups[2].Value;
				// Example: "請求項請求項2請求項及び4" gives [2, 4].
				var secondStringList = match.Match(input).Groups[3].Value.Split('、');

				ret.Add(secondNumber.ToInt());
				foreach (var s in secondStringList)  {
					if (s != string.Empty) ret.Add(s.ToInt());
				}
			} else if (r7.IsMatch(input)) {
				var match = r7;
				var secondNumber = match.Match(input).Groups[1].Value;
				// Reached only when the r6 patterns fail, e.g. "請求項及び1 、2請求項及び3", which has a
				// space before the separator; this gives [1, 2, 3].
				var secondStringList = match.Match(input).Groups[2].Value.Split('、');

				var thirdNumber = match.Match(input).Groups[3].Value;
				ret.Add(secondNumber.ToInt());
				foreach (var s in secondStringList)  {
					if (s != string.Empty) ret.Add(s.ToInt());
				}

				ret.Add(thirdNumber.ToInt());
			} else if (r10_1.IsMatch(input)) {
				var match = r10_1;
				var left  = match.Match(input).Groups[1].Value;
				var right = match.Match(input).Groups[2].Value;
				// Example: "補正、1請求項3、…" adds 1, 2 and 3; the other four captures are ignored.
				for (int i = left.ToInt(); i <= right.ToInt(); i++) ret.Add(i);
			} else if (r1.IsMatch(input)) {
				// 通常番号単体パターン
				foreach(var capture in r1.Match(input).Groups[1].Captures) {
					// Group 1 is not repeated, so only the first 請求項N in the input is taken;
					// "請求項3" gives [3].
					ret.Add(((Capture)capture).Value.ToInt());
				}

			} else if (r1_or.IsMatch(input)) {
				// 単ハイフン
				// Group 1 is 請求項 or and; the only number is group 2, so the range is that number.
				var l = r1_or.Match(input).Groups[2].Value;
				var h = r1_or.Match(input).Groups[2].Value;
				for (int i = l.ToInt(); i <= h.ToInt(); i++) ret.Add(i);

				foreach(var capture in r1_or.Match(input).Groups["ARABIAN_NUMBER"].Captures) {
					ret.Add(((Capture)capture).Value.ToInt());
				}
			}
			return ret;
		}

	}
}
