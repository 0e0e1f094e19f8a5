/*
 * Records that a document was checked by writing a JSON file next to it with the file's SHA-512
 * hash, path, machine name and local time. The hash is taken from a temporary copy of the file,
 * which is deleted afterwards. Failures in Create and CreateHash are rethrown wrapped with a
 * Japanese message and the original exception as inner exception.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Unicode;
using System.Text.Encodings.Web;
using GALNOTO.EVNELOR.Model.Data;

namespace EVNELOR.Data
{
    /// <summary>
    ///     チェック済記録
    ///     チェックした書類のハッシュを記録する
    /// </summary>
    public class CheckedRecord
    {
        /// <summary>
        /// The name is fixed, so a folder holds one record and each Create overwrites it.
        /// </summary>
        private readonly string file_name_ = "evnelorData.json";

        /// <summary>
        ///     チェック済記録
        /// </summary>
        /// <param name="checkedFilePath">チェック済記録を作成するファイルのパス</param>
        public CheckedRecord(string checkedFilePath)
        {
            this.file_path_ = checkedFilePath;
        }

        private readonly string file_path_;

        private string GetFilePath() => this.file_path_;
        private string GetFolder() => Path.GetDirectoryName(this.GetFilePath());

        /// <summary>
        ///     チェック済記録を作成する
        /// </summary>
        public void Create()
        {
            try
            {
                // Hashing runs first, so if it throws no record file is written.
                var hash = CheckedRecord.CreateHash(this.GetFilePath());

                var rec = new CheckedRecordJson();
                rec.hash = hash;
                rec.path = this.GetFilePath();
                rec.pc_name = Environment.MachineName;
                rec.timestamp = DateTime.Now;

                var options = new JsonSerializerOptions
                {
                    Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
                    WriteIndented = true
                };

                var json = JsonSerializer.Serialize(rec, options);
                // The folder and file name are joined with a backslash.
                System.IO.File.WriteAllText(
                    this.GetFolder() + @"\" + this.file_name_, json);
            }
            catch(Exception ex)
            {
                throw new Exception("チェック済記録の作成に失敗しました。", ex);
            }
        }
        
        /// <summary>
        ///     ファイルのハッシュから、ハッシュ値を計算する
        /// </summary>
        /// <returns>ファイルのハッシュ値</returns>
        public static string CreateHash(string filePath)
        {
            var tempFile = string.Empty;
            try
            {
                try
                {
                    tempFile = _createTempFile(filePath);
                    return GetSHA512HashString(tempFile);
                }
                finally
                {
                    // The finally block removes the temporary copy whether hashing succeeds or
                    // throws.
                    if (File.Exists(tempFile)) File.Delete(tempFile);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(tempFile + "のハッシュ値計算に失敗しました。", ex);
            }
        }

        private static string _createTempFile(string filePath)
        {
            // GetTempFileName already creates an empty file, so Copy needs overwrite set to true
            // to replace it.
            var temp = Path.GetTempFileName();
            File.Copy(filePath, temp, true);

            return temp;
        }

        /// <summary>
        ///     ファイルのハッシュから、ハッシュ値を計算する
        /// </summary>
        /// <returns>ファイルのハッシュ値</returns>
        public static string GetSHA512HashString(string filePath)
        {
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                var sha = SHA512.Create();
                var bs = sha.ComputeHash(fs);
                // BitConverter gives "AB-0C-…"; removing the dashes and lowercasing gives "ab0c…",
                // 128 hex characters for the 64-byte digest.
                return BitConverter.ToString(bs).Replace(@"-", string.Empty).ToLower();
            }
        }
    }
}
