/*
 * Parses a filing form from raw text. ExtractRequestForm keeps the lines from a 【提出書類】 line up to
 * a 【再整理通知】 line. Parse then reads each kept line shaped key：（value） into a RequestForm. The
 * format variable records the last section heading seen, so 住所又は居所, 氏名 and 識別番号 lines fill the
 * inventor, applicant or agent most recently created. Lines that do not match the pattern are
 * collected as 国際特許分類 entries, but only while that section is current.
 */
using System;
using GALNOTO.EVNELOR.Model.Data;

using System.Text.RegularExpressions;

namespace GALNOTO.EVNELOR.Model.Action.RequestForm {
	public static class ParserRequestForm {

		/// <summary>
		/// RCIPの提出書類フォームを文字列型から再整理されたオブジェクトに変換する
		/// </summary>
		/// <param name="text">RCIP提出書類の文字列</param>
		public static GALNOTO.EVNELOR.Model.Data.RequestForm Parse(string text) {

			var requestProcStr = ExtractRequestForm(text);
			// With no form section, the result is an empty RequestForm whose Text is left unset.
			if (requestProcStr == string.Empty) return new GALNOTO.EVNELOR.Model.Data.RequestForm();

			var ret = new GALNOTO.EVNELOR.Model.Data.RequestForm();
			ret.Text = requestProcStr;
			var strArr = requestProcStr.Split(new char[]{'\r','\n'}, StringSplitOptions.RemoveEmptyEntries);
			// The value sits inside full-width parentheses, e.g. "書類名：（特許願）" gives key 書類名 and
			// value 特許願; the key part needs at least two characters.
			var regex = new Regex(@"^([^\s]+[^：]+)：（(.*)）$");

			var format = string.Empty;
			GALNOTO.EVNELOR.Model.Data.Inventor inventor = null;
			GALNOTO.EVNELOR.Model.Data.Applicant applicant = null;
			GALNOTO.EVNELOR.Model.Data.Agent agent = null;
			foreach (var line in strArr) {
				var lineTrim = line.Trim();
				Match m = regex.Match(lineTrim);
				if (m.Success) {
					string rightTop  = m.Groups[1].Value.Trim();
					string bottomVal = m.Groups[2].Value.Trim();
					switch (rightTop) {
						case "書類名":   ret.書類名   = bottomVal; format = "書類名"; break;
						case "整理番号": ret.整理番号 = bottomVal; format = "整理番号"; break;
						case "提出日":   ret.提出日   = bottomVal; format = "提出日"; break;
						case "あて先":   ret.あて先   = bottomVal; format = "あて先"; break;
						// An empty value does not switch the section, so the following unmatched
						// lines are not collected as IPC entries.
						case "国際特許分類": if (!string.IsNullOrEmpty(bottomVal)) { ret.国際特許分類.Add(bottomVal); format = "国際特許分類"; } break;
						// Each heading starts a new inventor, and the following lines fill it
						// until another heading changes format.
						case "発明者": {
							format   = "発明者";
							inventor = new Inventor();
							ret.発明者List.Add(inventor);
						}
						break;
						case "住所又は居所": {
							if (format == "発明者" && inventor != null) {
								inventor.住所又は居所 = bottomVal;
							} else if (format == "特許出願人" && applicant != null) {
								applicant.住所又は居所 = bottomVal;
							} else if (format == "代理人" && agent != null) {
								agent.住所又は居所 = bottomVal;
							}
						} break;
						case "氏名": {
							if (format == "発明者" && inventor != null) {
								inventor.氏名 = bottomVal;
							}
						} break;
						case "氏名又は名称": {
							if (format == "特許出願人" && applicant != null) {
								applicant.氏名又は名称 = bottomVal;
							} else if (format == "代理人" && agent != null) {
								agent.氏名又は名称 = bottomVal;
							}
						} break;
						case "特許出願人": {
							format    = "特許出願人";
							applicant = new Applicant();
							ret.特許出願人List.Add(applicant);
						} break;
						case "識別番号": {
							if (format == "特許出願人" && applicant != null) {
								applicant.識別番号 = bottomVal;

							} else if (format == "代理人" && agent != null) {
								agent.識別番号 = bottomVal;
							} else if (format == "選任した代理人" && agent != null) {
								agent.識別番号 = bottomVal;
							}

						} break;
						case "国籍_地域": {
							if (format == "特許出願人" && applicant != null) {
								applicant.国籍_地域 = bottomVal;
							}
						} break;
						case "電話番号": {
							if (format == "特許出願人" && applicant != null) {
								applicant.電話番号 = bottomVal;
							}
						} break;
						case "代理人": {
							format = "代理人";
							agent  = new Agent();
							ret.代理人List.Add(agent);
						} break;
						case "選任した代理人": {
							format = "選任した代理人";
							agent  = new Agent();
							ret.選任した代理人List.Add(agent);
						} break;
						case "手数料の表示": {
							format = "手数料の表示";
						} break;
						case "予納台帳番号": {
							if (format == "手数料の表示") {
								ret.手数料の表示.予納台帳番号 = bottomVal;
							}
						} break;
						case "納付金額": {
							if (format == "手数料の表示") {
								ret.手数料の表示.納付金額 = bottomVal;
							}
						} break;
						case "提出物件の目録": {
							format = "提出物件の目録";
						} break;
						case "物件名": {
							if (format == "提出物件の目録") {
								string[] splited = bottomVal.Split(new char[]{'　', '\t', ' '}, StringSplitOptions.RemoveEmptyEntries);
								if (splited.Length >= 2) {
									DocumentProperty documentProperty = new DocumentProperty{物件名 = splited[0], 枚数 = splited[1] };
									ret.提出物件の目録.Add(documentProperty);
								}
							}
						}
						break;
					}
				} else if (format == "国際特許分類") {
					ret.国際特許分類.Add(lineTrim);
				}
			}
			return ret;
		}

		public static string ExtractRequestForm(string text) {

			var EVNELOR_REQUEST_PROCESSES_ALL = @".*【提出書類】";
			var EVNELOR_REQUEST_FEE_PAT       = @".*【再整理通知】";

			var strArr = text.Split(new char[]{ '\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
			var sb = string.Empty;
			var inner = false;

			foreach (var line in strArr) {
				// The start line itself is kept, and the stop line is excluded. A line containing
				// both markers starts collection without stopping it, because the stop test is in
				// the else branch. Without a start line, the result is an empty string.
				if (Regex.IsMatch(line, EVNELOR_REQUEST_PROCESSES_ALL)) {
					inner = true;
				} else if (Regex.IsMatch(line, EVNELOR_REQUEST_FEE_PAT)) {
					break;
				}

				if (inner) {
					sb = sb + line + System.Environment.NewLine;
				}
			}
			return sb;


		}

	}
}
