/*
 * Parses an activation JSON reply into license flags and checks that its two license codes match
 * hashes tied to EvnelorID.CreateEvnelorIDOriginal. Parse compares each code with
 * SHA256HASH.CreateWithSugar of that ID plus the raw ExpireDate or Options text, splits Options
 * into four booleans, and stores both codes through DPAPI.EncryptWithShuffle. CheckLicenseCodes
 * decrypts stored codes and rebuilds the same hashes from a DateTime and a bool array, so the H
 * text forms must equal what was hashed at activation.
 */
using Codeplex.Data;
using EVNELOR.Activation;
using GALNOTO.Auth.Models.Models.Data;
using System;
using System.Linq;

namespace GALNOTO.Models.Data
{
    /// <summary>
    /// アクティベート２時の戻り値
    /// </summary>
    public class Activate4fugo2Response
    {
        public DateTime ExpireDate;

        public bool ProEnabled;

        public bool RewriteEnabled;

        public bool FigEnabled;

        public bool RCToolsEnabled;

        public string LicenseCode1;

        public string LicenseCode2;

        /// <summary>
        /// Options の4桁 (RCTools, Figプランコード, Rewrite, Pro)
        /// </summary>
        public LicenseFlag Flag;

        public Activate4fugo2Response()
        {
        }

        /// <summary>
        /// Json文字列をパースして生成
        /// </summary>
        /// <param name="text">Jsonの文字列</param>
        public static Activate4fugo2Response Parse(string text)
        {
            try
            {
                var json = DynamicJson.Parse(text);
                var expireDate4 = DateTime.Parse(json.ExpireDate);
                // The json members are dynamic, so the H overload is picked at run time: two
                // strings select the hash check, one string selects the flag split.
                var licenseCode1_4 = H(json.LicenseCode1, json.ExpireDate);
                var flags4 = H(json.Options);
                var licenseCode2_4 = K(json.LicenseCode2, json.Options);
                return new Activate4fugo2Response
                {
                    ExpireDate=expireDate4,
                    ProEnabled= flags4[3],
                    RewriteEnabled= flags4[2],
                    FigEnabled= flags4[1],
                    RCToolsEnabled= flags4[0],
                    LicenseCode1= DPAPI.EncryptWithShuffle(licenseCode1_4),
                    LicenseCode2= DPAPI.EncryptWithShuffle(licenseCode2_4),
                    Flag= new LicenseFlag((string)json.Options),
                };
            }
            catch
            {
                // Any parse, hash or index failure gives an empty response: ExpireDate is
                // default(DateTime), every flag is false, and both codes and Flag are null.
                return new Activate4fugo2Response();
            }
        }

        /// <summary>
        /// ライセンスコードの情報がおかしくないかチェック
        /// </summary>
        public static bool CheckLicenseCodes(string licenseCode1,DateTime expireDate, string licenseCode2, bool[] flags)
        {
            //ライセンスコード１の復号
            if(licenseCode1 == string.Empty)
            {
                return false;
            }
            var licenseCodeExpireDate = DPAPI.DecryptWithShuffle(licenseCode1);

            //失効日のチェック
            var realExpireDateHash = SHA256HASH.CreateWithSugar(EvnelorID.CreateEvnelorIDOriginal() + H(expireDate));
            // The expected hash uses the eight-digit yyyyMMdd text of expireDate, so its time of
            // day never affects the result.
            if (licenseCodeExpireDate != realExpireDateHash)
            {
                return false;
            }

            //ライセンスコード２の復号
            if (licenseCode2 == string.Empty)
            {
                return false;
            }
            var licenseCodeOption = DPAPI.DecryptWithShuffle(licenseCode2);

            //オプションチェック
            var realOptionHash = SHA256HASH.CreateWithSugar(EvnelorID.CreateEvnelorIDOriginal() + H(flags));
            // The flags are turned back into a 0/1 string before hashing, e.g.
            // {false,true,false,true} becomes "0101".
            if (licenseCodeOption != realOptionHash)
            {
                return false;
            }
            return true;
        }

        private static object H(string c, string e)
        {
            //ハッシュ化
            var cHashText = SHA256HASH.CreateWithSugar(EvnelorID.CreateEvnelorIDOriginal() + e);
            // Returns the code unchanged on a match. K below runs the same check with an options
            // message.
            if (c == cHashText) return c;
            throw new ApplicationException("失効日が変わっています。");
        }
        private static object K(string c, string e)
        {
            //ハッシュ化
            var cHashText = SHA256HASH.CreateWithSugar(EvnelorID.CreateEvnelorIDOriginal() + e);
            if (c == cHashText) return c;
            throw new ApplicationException("オプション値が変わっています。");
        }
        private static bool[] H(string c)
        {
            // Any character other than '1' maps to false, so "01x1" gives {false,true,false,true}.
            return c.Cast<char>().Select(x => x == '1' ? true : false).ToArray();
        }
        private static string H(bool[] c)
        {
            var t = c.Select(x => x == true ? "1" : "0").ToArray();
            return string.Join(string.Empty, t);
        }
        private static string H(DateTime c)
        {
            return c.ToString("yyyyMMdd");
        }
        private static object J(string a, string b)
        {
            // Forwards to H(string, string) with the same arguments.
            return H(a, b);
        }
        private static bool[] J(string a)
        {
            return H(a);
        }
    }
}
