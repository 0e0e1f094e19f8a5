using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GALNOTO.Models.Data {
	/// <summary>
	/// Windows DPAPI (ProtectedData) wrapped as Base64 text. The bodies were removed by the obfuscator
	/// (its VM dispatcher is missing) and are written here from the callers: each Encrypt* has its
	/// Decrypt* partner, and only a round trip on the same machine/user is relied on.
	/// </summary>
	public static class DPAPI {
		public static string EncryptWithShuffle(string str) {
			return Shuffle(Encrypt(str));
		}

		public static string DecryptWithShuffle(string str) {
			return Decrypt(Shuffle(str));
		}

		/// <summary>
		/// Encrypt and Decrypt, the Personal pair, and the Shuffle pair are each matched, so text
		/// should be decrypted with the partner of the method that encrypted it.
		/// </summary>
		public static string Encrypt(string str) {
			return Protect(str, DataProtectionScope.LocalMachine);
		}

		public static string Decrypt(string str) {
			return Unprotect(str, DataProtectionScope.LocalMachine);
		}

		public static string EncryptPersonal(string str) {
			return Protect(str, DataProtectionScope.CurrentUser);
		}

		public static string DecryptPersonal(string str) {
			return Unprotect(str, DataProtectionScope.CurrentUser);
		}

		private static string Protect(string str, DataProtectionScope scope) {
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(str), null, scope));
		}

		private static string Unprotect(string str, DataProtectionScope scope) {
			return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(str), null, scope));
		}

		// 文字の並びを反転する (二度かけると元に戻る)
		private static string Shuffle(string str) {
			return new string(str.Reverse().ToArray());
		}
	}
}
