/*
 * Turns a JSON activation reply into an expiry date, four feature flags and two decrypted license
 * codes, and re-checks stored codes against salted hashes of this machine's EvnelorID plus the
 * expiry date or flag string. Parse validates each code before using it and falls back to a
 * default Response on any failure, while CheckLicenseCodes reports mismatches by returning false.
 */
using Codeplex.Data;
using GALNOTO.Models.Data;
using System;
using System.Linq;

namespace EVNELOR.Activation.Data
{
    public class Response
    {
        public DateTime ExpireDate;
        public bool ProEnabled;
        public bool RewriteEnabled;
        public bool FigEnabled;
        public bool ReportEnabled;
        public String LicenseCode1;
        public String LicenseCode2;

        public static Response Parse(String text)
        {
            try
            {
                var json = DynamicJson.Parse(text);
                var expireDate = DateTime.Parse(json.ExpireDate);
                var licenseCode1 = SERIALIZE(json.LicenseCode1, json.ExpireDate);
                // Flags is a string of '0'/'1' characters in which index 0 is Report and index 3
                // is Pro; for example "1010" enables Report and Rewrite only, and a string shorter
                // than four characters throws into the catch.
                var flags = CHECK_LICENSE_CODES2(json.Flags);
                var licenseCode2 = VERIFY_LICENSE_CODE2(json.LicenseCode2, json.Flags);
                return new Response
                {
                    ExpireDate = expireDate,
                    ProEnabled = flags[3],
                    RewriteEnabled = flags[2],
                    FigEnabled = flags[1],
                    ReportEnabled = flags[0],
                    LicenseCode1 = DPAPI.DecryptWithShuffle(licenseCode1),
                    LicenseCode2 = DPAPI.DecryptWithShuffle(licenseCode2),
                };
            }
            catch
            {
                // Any parse, hash-mismatch or indexing error lands here, giving DateTime.MinValue,
                // all flags false and null codes.
                return new Response();
            }
        }

        public static bool CheckLicenseCodes(String licenseCode1, DateTime expireDate, String licenseCode2, bool[] flags)
        {
            // check license code 1
            if (licenseCode1 == string.Empty)
                return false;
            String plainCode1 = DPAPI.DecryptWithShuffle(licenseCode1);
            // The date is hashed as eight digits in yyyyMMdd form, so only the day counts, not the
            // time.
            String planHash1 = SHA256HASH.CreateWithSugar(EvnelorID.Create() + SERIALIZE(expireDate));
            if (plainCode1 != planHash1)
                return false;

            // check license code 2
            if (licenseCode2 == string.Empty)
                return false;
            String plainCode2 = DPAPI.DecryptWithShuffle(licenseCode2);
            // The flags are joined as "1"/"0" in array order, the same layout Parse reads from
            // Flags.
            String planHash2 = SHA256HASH.CreateWithSugar(EvnelorID.Create() + SERIALIZE(flags));
            if (plainCode2 != planHash2)
                return false;

            return true;
        }

        /// <summary>
        /// Both helpers throw on a mismatch so that Parse's catch turns it into a default Response.
        /// </summary>
        static String SERIALIZE(String value, String hash) { String data = SHA256HASH.CreateWithSugar(EvnelorID.Create() + hash); if (value == data) return value; throw new ApplicationException(""); }
        static String VERIFY_LICENSE_CODE2(String value, String hash) { String data = SHA256HASH.CreateWithSugar(EvnelorID.Create() + hash); if (value == data) return value; throw new ApplicationException(""); }

        /// <summary>
        /// Any character other than '1' becomes false.
        /// </summary>
        private static bool[] CHECK_LICENSE_CODES2(String q) { return q.Cast<char>().Select(c => (c == '1') ? true : false).ToArray(); }
        private static String SERIALIZE(bool[] values) { string[] bstr = values.Select(f => (f == true) ? "1" : "0").ToArray(); return String.Join(string.Empty, bstr); }

        private static String SERIALIZE(DateTime p) { return p.ToString("yyyyMMdd"); }
    }
}
