/*
 * Checks the IPC entries of a parsed RequestForm. CheckIpcFormat returns one Normal-level item,
 * placed at position 0, for each entry that does not begin with one to four characters followed by
 * a full-width space and a slash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALNOTO.EVNELOR.Model.Data;
using System.Text.RegularExpressions;

namespace GALNOTO.EVNELOR.Model.Action.RequestForm {
	public static class ValidateRequestForm {


		public static List<global::EVNELOR.VariousItem> CheckIpcFormat(GALNOTO.EVNELOR.Model.Data.RequestForm r) {
			var regex = new Regex(@"^.{1,4}　/");
			return r.国際特許分類.Where(x => !regex.IsMatch(x)).Select(x => new global::EVNELOR.VariousItem(new List<int> { 0 }, x, @"IPCの形式に誤りを検出したので、ご確認ください。", global::EVNELOR.VariousItem.Possibility.Normal, null)).ToList();
		}

		static string ReplaceSpace(string ipcStr) {
			var everythingExceptGroupRegex = new Regex(@"^[^　]{1,4}　/");
			var match = everythingExceptGroupRegex.Match(ipcStr);
			if (match.Success) {
				var section = match.Groups[@"セクション"].Value;
				var toStr = section.PadLeft(4, '　');
				return ipcStr.Replace(section, toStr);
			}
			return string.Empty;
		}
	}
}
