using System.Security.Cryptography;

namespace GALNOTO.Models.Data {
	/// <summary>
	/// Each method only packs its argument into a one-element array and hands it to the dispatcher
	/// under a fixed key; the dispatcher's result is cast straight to string.
	/// </summary>
	public static class DPAPI {
		public static string EncryptWithShuffle(string str) {
			object[] args = new object[1];
			args[0] = str;
			// The key string selects the target routine, so changing even one character redirects
			// or breaks the call.
			return (string)MethodDispatcher.GetInstance().Invoke(MethodDispatcher.GetCallerContext(), "GWRl.5!M.m", args);
		}

		public static string DecryptWithShuffle(string str) {
			object[] args = new object[1];
			args[0] = str;
			return (string)MethodDispatcher.GetInstance().Invoke(MethodDispatcher.GetCallerContext(), "4ZbVG5!M.m", args);
		}

		/// <summary>
		/// Encrypt and Decrypt, the Personal pair, and the Shuffle pair are each matched by
		/// distinct keys, so text should be decrypted with the partner of the method that encrypted
		/// it.
		/// </summary>
		public static string Encrypt(string str) {
			object[] args = new object[1];
			args[0] = str;
			return (string)MethodDispatcher.GetInstance().Invoke(MethodDispatcher.GetCallerContext(), "J3,_95!M.m", args);
		}

		public static string Decrypt(string str) {
			object[] args = new object[1];
			args[0] = str;
			return (string)MethodDispatcher.GetInstance().Invoke(MethodDispatcher.GetCallerContext(), "OZPNL5!M.m", args);
		}

		public static string EncryptPersonal(string str) {
			object[] args = new object[1];
			args[0] = str;
			return (string)MethodDispatcher.GetInstance().Invoke(MethodDispatcher.GetCallerContext(), "P<1`A5!M.m", args);
		}

		public static string DecryptPersonal(string str) {
			object[] args = new object[1];
			args[0] = str;
			return (string)MethodDispatcher.GetInstance().Invoke(MethodDispatcher.GetCallerContext(), "RQEJG5!M.m", args);
		}
	}
}
