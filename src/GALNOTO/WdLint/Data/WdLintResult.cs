/*
 * Plain data holders for one lint diagnostic: its severity, message, rule id and source, plus a
 * range with a file path, the full text and long start and end offsets. DiagnosticSeverity starts
 * at 1, so a new WdLintResult has Severity 0, which names no member, and a null Range until both
 * are set.
 */
using System;

namespace GALNOTO.WdLint.Data {
	public class WdLintResult {
		DiagnosticSeverity _severity;
		public DiagnosticSeverity Severity {
			get { return _severity; }
			set { _severity = value; }
		}

		string _message;
		public string Message {
			get { return _message; }
			set { _message = value; }
		}

		string _ruleId;
		public string RuleId {
			get { return _ruleId; }
			set { _ruleId = value; }
		}

		string _source;
		public string Source {
			get { return _source; }
			set { _source = value; }
		}

		WdRange _range;
		public WdRange Range {
			get { return _range; }
			set { _range = value; }
		}
	}

	public class WdRange {
		string _fullText;
		public string FullText {
			get { return _fullText; }
			set { _fullText = value; }
		}

		string _filePath;
		public string FilePath {
			get { return _filePath; }
			set { _filePath = value; }
		}

		long _start;
		public long Start {
			get { return _start; }
			set { _start = value; }
		}

		long _end;
		public long End {
			get { return _end; }
			set { _end = value; }
		}
	}

	public enum DiagnosticSeverity {
		Error = 1,
		Warning = 2,
		Information = 3,
		Hint = 4,
	}

}
