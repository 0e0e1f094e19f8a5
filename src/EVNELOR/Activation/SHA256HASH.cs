/*
 * Hashes text as SHA-256 and returns the digest as lower-case hex, optionally with a fixed suffix
 * appended first.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace EVNELOR.Activation
{
    public static class SHA256HASH
    {
        public static string Create(string seedString)
        {
            var data = Encoding.UTF8.GetBytes(seedString);
            var result = SHA256.Create().ComputeHash(data);
            // BitConverter gives "AB-CD-…", so lowering and removing dashes yields 64 hex
            // characters.
            return BitConverter.ToString(result).ToLower().Replace(@"-", string.Empty);
        }

        public static string CreateWithSugar(string seedString)
        {
            // CreateWithSugar("x") equals Create("xfugoid").
            return SHA256HASH.Create(seedString + "fugoid");
        }
    }
}
