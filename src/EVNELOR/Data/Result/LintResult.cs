using GALNOTO.WdLint.Data;

namespace EVNELOR.Data.Result
{
    /// <summary>
    /// 見つけたエラー情報をまとめた構造体
    /// </summary>
    public class LintResult
    {
        /// <summary> 深刻度 </summary>
        public DiagnosticSeverity Severity { get; set; }
        /// <summary> エラーメッセージ </summary>
        public string Message { get; set; } = string.Empty;
        /// <summary> 診断ID </summary>
        public string RuleId { get; set; } = string.Empty;
        /// <summary> 診断ソース </summary>
        public string Source { get; set; } = string.Empty;
        /// <summary> エラー位置 </summary>
        public Position Position { get; set; }
    }
    /// <summary>
    /// 診断対象の開始位置に関する情報
    /// </summary>
    public class Position
    {
        /// <summary>
        /// 対象文書名
        /// </summary>
        public string FileName { get; set; } = string.Empty;
        /// <summary>
        /// Column and line give the start of the diagnosed span.
        /// </summary>
        public int Column { get; set; }
        public int Line { get; set; }
    }

}
