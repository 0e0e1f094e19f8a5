/*
 * Writes any object to an XML file with XmlSerializer and reads it back into the same type,
 * letting the caller choose whether a failed load throws or yields a default.
 */
namespace GALNOTO.Config {
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// 設定オブジェクトを XML ファイルに保存・復元する
    /// </summary>
    public static class XmlResult {
        public static void SaveToFile<T>(string path, T obj) {
            var serializer = new XmlSerializer(typeof(T));
            // UTF-8 without a byte order mark; the false append flag overwrites any existing file.
            using (var writer = new StreamWriter(path, false, new UTF8Encoding(false))) {
                serializer.Serialize(writer, obj);
            }
        }

        /// <summary>
        /// throwOnError が false なら読めないとき default を返す。true なら例外をそのまま投げる
        /// </summary>
        public static T LoadFromFile<T>(string path, bool throwOnError) {
            try {
                var serializer = new XmlSerializer(typeof(T));
                using (var reader = new StreamReader(path, Encoding.UTF8)) {
                    return (T)serializer.Deserialize(reader);
                }
            } catch when (!throwOnError) {
                return default(T);
            }
        }
    }
}
