using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;

namespace GALNOTO.Data
{
    /// <summary>
    /// チェック済み.jsonを生成する
    /// </summary>
    public class CheckedRecord
    {
        readonly string _checkedFilePath;

        public CheckedRecord(string checkedFilePath)
        {
            _checkedFilePath = checkedFilePath;
        }

        /// <summary>
        /// 生成するファイルパス
        /// </summary>
        private string GenerateFilePath()
        {
            // The name is appended with no separator, so the log only lands inside a directory if
            // _checkedFilePath ends in a separator; otherwise "Checked.json" becomes a suffix of
            // the path.
            return GenerateProgramDirPath() + "Checked.json";
        }

        private string GenerateProgramDirPath()
        {
            return _checkedFilePath;
        }

        /// <summary>
        /// チェック済み.jsonを生成する
        /// </summary>
        /// <param name="checkerName">チェッカープログラム名</param>
        /// <param name="checkerVersion">チェッカープログラムバージョン</param>
        /// <returns>チェック済み.jsonファイル名</returns>
        public string Create(string checkerName, string checkerVersion)
        {
            try
            {
                var checkedFileDto = new CheckedRecordJson();
                if (File.Exists(GenerateFilePath()))
                {
                    // チェック済み.jsonが存在している場合は既存のデータを取得する
                    checkedFileDto = JsonSerializer.Deserialize<CheckedRecordJson>(File.ReadAllText(GenerateFilePath()));
                }

                // A file whose "data" is null or missing after deserialization is repaired here,
                // so Add always has a list to append to.
                if (checkedFileDto.Data == null)
                {
                    checkedFileDto.Data = new List<CheckedRecordItem>();
                }

                // Each call appends a new entry; earlier entries, including ones for the same file
                // and hash, are kept rather than replaced.
                checkedFileDto.Data.Add(
                    new CheckedRecordItem() {
                        Hash = CheckedRecord.CreateHash(GenerateProgramDirPath()),
                        Path = GenerateProgramDirPath(),
                        PcName = System.Environment.MachineName,
                        Timestamp = DateTime.Now,
                        ProgramName = checkerName,
                        ProgramVersion = checkerVersion
                    }
                );

                var options = new JsonSerializerOptions
                {
                    Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
                    WriteIndented = true 
                };

                var checkedFileJson = JsonSerializer.Serialize(checkedFileDto, options);
                // The whole log is rewritten each time; two processes running Create at once can
                // lose one of the appended entries.
                File.WriteAllText(GenerateFilePath(), checkedFileJson);

                return GenerateFilePath();
            }
            catch (Exception e)
            {
                // Every failure, including JSON and IO errors, is rethrown as a plain Exception
                // with the original kept as InnerException.
                throw new Exception($"チェック済ファイルの生成に失敗しました。原因:{System.Environment.NewLine}{e.Message}", e);
            }
        }

        /// <summary>
        /// ファイルハッシュを作成する
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>ファイルハッシュ</returns>
        public static string CreateHash(string filePath)
        {
            var copyFilePath = string.Empty;
            try
            {
                try
                {
                    // Hashing a temporary copy rather than the original means the stream is opened
                    // on the copy, so the original file is only read by File.Copy.
                    copyFilePath = CheckedRecord.CreateFileHashWorkCopy(filePath);
                    return CheckedRecord.GetSHA512HashString(copyFilePath);
                }
                finally
                {
                    // 不要になった作業用ファイルを削除する
                    if (File.Exists(copyFilePath))
                    {
                        File.Delete(copyFilePath);
                    }
                }
            }
            catch (Exception e)
            {
                // This message uses the work copy path, not the input path, and it is empty when
                // the copy itself failed.
                throw new Exception($"{copyFilePath} のファイルハッシュの作成に失敗しました。", e);
            }
        }

        /// <summary>
        /// ファイルハッシュを作成するための作業ファイルを作成し、そのファイルパスを返す
        /// </summary>
        /// <param name="filePath">入力ファイルパス</param>
        /// <returns>作業ファイルパス</returns>
        private static string CreateFileHashWorkCopy(string filePath)
        {
            // The temp file is created empty and only then overwritten, so the Copy must pass
            // overwrite=true or it would fail on the existing file.
            var workFilePath = Path.GetTempFileName();
            File.Copy(filePath, workFilePath, true);
            return workFilePath;
        }

        /// <summary>
        /// 指定ファイルのSHA512ハッシュを取得する
        /// </summary>
        /// <param name="filePath">ハッシュを取得するファイルパス</param>
        /// <returns>SHA512ハッシュ</returns>
        public static string GetSHA512HashString(string filePath)
        {
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using (var sha512 = SHA512.Create())
            {
                // バイト配列からハッシュ値を計算する
                return BitConverter.ToString(sha512.ComputeHash(fileStream)).Replace("-", string.Empty).ToLower();
            }
        }
    }

    public class CheckedRecordItem
    {
        /// <summary>
        /// チェッカープログラム名
        /// </summary>
        [JsonPropertyName("program_name")]
        public string ProgramName { get; set; }

        /// <summary>
        /// チェッカープログラムバージョン
        /// </summary>
        [JsonPropertyName("program_version")]
        public string ProgramVersion { get; set; }

        /// <summary>
        /// チェック対象ファイルのハッシュ
        /// </summary>
        [JsonPropertyName("hash")]
        public string Hash { get; set; }

        /// <summary>
        /// チェック対象ファイルパス
        /// </summary>
        [JsonPropertyName("path")]
        public string Path { get; set; }

        /// <summary>
        /// 検出したPC名
        /// </summary>
        [JsonPropertyName("pc_name")]
        public string PcName { get; set; }

        /// <summary>
        /// 検出日時
        /// </summary>
        [JsonPropertyName("timestamp")]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// 診断結果
        /// </summary>
        [JsonPropertyName("diagnostics")]
        public List<LspDiagnostic> Diagnostics { get; set; } = new List<LspDiagnostic>();
    }

    public class CheckedRecordJson
    {
        [JsonPropertyName("data")]
        public List<CheckedRecordItem> Data { get; set; } = new List<CheckedRecordItem>();
    }

    public class LspDiagnostic
    {
        /// <summary>
        /// The range at which the message applies.
        /// </summary>
        [JsonPropertyName("range")]
        public LspRange Range { get; set; }

        /// <summary>
        /// The diagnostic's severity.
        /// </summary>
        [JsonPropertyName("severity")]
        public LspDiagnosticSeverity Severity { get; set; }

        /// <summary>
        /// The diagnostic's code, which might appear in the user interface.
        /// </summary>
        [JsonPropertyName("code")]
        public object Code { get; set; }

        /// <summary>
        /// A human-readable string describing the source of this
        /// diagnostic, e.g. 'typescript' or 'super lint'.
        /// </summary>
        [JsonPropertyName("source")]
        public string Source { get; set; }

        /// <summary>
        /// The diagnostic's message.
        /// </summary>
        [JsonPropertyName("message")]
        public string Message { get; set; }

        /// <summary>
        /// Additional metadata about the diagnostic.
        /// </summary>
        [JsonPropertyName("relatedInformation")]
        public LspDiagnosticRelatedInformation[] RelatedInformation { get; set; }

        /// <summary>
        /// Values start at 1 so they match the numeric severity codes used by language-server
        /// diagnostics; without a converter they serialize as numbers.
        /// </summary>
        public enum LspDiagnosticSeverity
        {
            Error = 1,
            Warning = 2,
            Information = 3,
            Hint = 4,
        }
    }

    public class LspDiagnosticRelatedInformation
    {
        /// <summary>
        /// The location of this related diagnostic information.
        /// </summary>
        [JsonPropertyName("location")]
        public LspLocation Location { get; set; }

        /// <summary>
        /// The message of this related diagnostic information.
        /// </summary>
        [JsonPropertyName("message")]
        public string Message { get; set; }
    }

    public class LspLocation
    {
        [JsonPropertyName("uri")]
        public string Uri { get; set; }

        [JsonPropertyName("range")]
        public LspRange Range { get; set; }
    }

    /// <summary>
    /// Position in a text document expressed as ( zero
    /// ) -based line and character offset.
    /// The offsets are based on a UTF-16 string representation.
    /// We cannot use Visual Studio's LSP package API
    /// because it does not support the spec( line and character is int ),
    /// the interface is define line and character as uint.
    /// </summary>
    public class LspPosition
    {
        /// <summary>
        /// Position in a text document expressed as ( zero
        /// ) -based line and character offset.
        /// </summary>
        [JsonPropertyName("line")]
        public int Line { get; set; }

        /// <summary>
        /// Character offset on a line in a document( zero
        /// ) -based.Assuming that the line is
        /// represented as a string, the `character` value represents the gap between the
        /// `character`s of that string.
        /// </summary>
        [JsonPropertyName("character")]
        public int Character { get; set; }
    }

    /// <summary>
    /// A range in a text document expressed as ( zero
    /// ) -based start and end positions.
    /// </summary>
    public class LspRange
    {
        /// <summary>
        /// range's start position.
        /// </summary>
        [JsonPropertyName("start")]
        public LspPosition Start { get; set; }

        /// <summary>
        /// range's end position
        /// </summary>
        [JsonPropertyName("end")]
        public LspPosition End { get; set; }
    }
}
