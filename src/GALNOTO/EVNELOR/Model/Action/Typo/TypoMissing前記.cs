/*
 * Scans a text for wording patterns and returns a High-level item for the first hit of each of
 * three fixed phrase lists. It also returns a Normal-level item for each distinct line match of a
 * searchException-based pattern, when that line without 前記 appears nowhere else in the text. Every
 * item is placed at position 0, and Search reads only the text given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace GALNOTO.EVNELOR.Model.Action.Typo {	

	public class TypoMissing前記 : ITypoSearcher {

		private readonly string evnelorTargetStr;

		public TypoMissing前記(string text) {
			this.evnelorTargetStr = text;
		}

		public List<global::EVNELOR.VariousItem> Search() {

			List<global::EVNELOR.VariousItem> ret = new List<global::EVNELOR.VariousItem>();

			string zenkiTailoedByKudou = @"(部とする|室とする|処とする|所とする|工程とする|係とする|課とする|段とする|系とする|局とする|類とする|装置とする|群とする|棟とする|部とする|箇所とする|部分とする|期とする|機能とする|要素とする|接続点とする|スイッチとする|表現とする|ステップとする|空間とする|関係とする|働きとする)";

			var regex = new Regex(zenkiTailoedByKudou);

			// Only the first match of each phrase list is reported, even when the text holds
			// several.
			if (regex.Match(evnelorTargetStr).Success) {
				ret.Add(new global::EVNELOR.VariousItem(new List<int>{0}, regex.Match(evnelorTargetStr).Value, regex.Match(evnelorTargetStr).Value + "した場合、前記とする必要はありません", global::EVNELOR.VariousItem.Possibility.High, null));
			}

			string zenkiTailoedByKudou2 = "(部として|室として|処として|所として|工程として|係として|課として|段として|系として|局として|類として|装置として|群として|棟として|部として|個所として|部分として|期として|機能として|要素として|接続点として|スイッチとして|表現として|ステップとして|空間として|関係として|働きとして)";
			var regex2 = new Regex(zenkiTailoedByKudou2);
			if (regex2.Match(evnelorTargetStr).Success) {
				ret.Add(new global::EVNELOR.VariousItem(new List<int>{0}, regex2.Match(evnelorTargetStr).Value, regex2.Match(evnelorTargetStr).Value + "した場合、前記とする必要はありません", global::EVNELOR.VariousItem.Possibility.High, null));
			}


			string zenkiTailoedByKudou3 = "(前記を)";
			var regex3 = new Regex(zenkiTailoedByKudou3);
			if (regex3.Match(evnelorTargetStr).Success) {
				// The item carries the pattern string, parentheses included, rather than the
				// matched text.
				ret.Add(new global::EVNELOR.VariousItem(new List<int>{0}, zenkiTailoedByKudou3, "(前記を)としてください。", global::EVNELOR.VariousItem.Possibility.High, null));
			}
			// Without Singleline, . stops at newlines, so each match covers the line text around a
			// searchException hit followed by とする or として.
			var r = new Regex(@".*(" + global::EVNELOR.ConstRegex.searchException + @")+.*(とする|として).*");
			var m = r.Matches(evnelorTargetStr).Cast<Match>().Select(t => t.Value).Distinct().ToList();


			foreach(var s in m) {
				// Every occurrence of the matched text is removed, and the rest is then searched
				// for that text minus 前記, taken literally. Example: for "前記Xとする", if no other
				// "Xとする" exists, the line is reported.
				string replace = evnelorTargetStr.Replace(s, string.Empty);
				var r2 = new Regex(Regex.Escape(s.Replace(@"前記", string.Empty)));
				if (!r2.IsMatch(replace)) {
					ret.Add(new global::EVNELOR.VariousItem(new List<int> { 0 }, s, "審査官が初めて目にする事項に対して、前記として登場しているのでご確認ください。", global::EVNELOR.VariousItem.Possibility.Normal, null));
				}
			}
			return ret;
		}
	}
}
