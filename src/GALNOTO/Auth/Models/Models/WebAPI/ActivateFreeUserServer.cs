/*
 * Checks a free-user activation by asking a web service and comparing its reply with a hash built
 * locally from EvnelorID.CreateEvnelorIDOriginal and today's date. It also builds and checks
 * two-part license codes, and converts feature flags to and from a four-digit string.
 * ActivateFreeUserServer gets its HttpClient from HttpClientFactory once and keeps it in a static
 * field shared by every instance. LicenseCode keeps SHA256HASH hashes together with their
 * DPAPI-shuffled forms, and the flags string feeds the hash input in its first constructor.
 */
using EVNELOR.Activation;
using GALNOTO.Auth.Models.Data;
using GALNOTO.Models.Data;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading.Tasks;
namespace GALNOTO.Auth.Models.Models.WebAPI
{
	public class ActivateFreeUserServer
	{
		/// <summary>
		/// Shared by all instances and set by the first constructor call only.
		/// </summary>
		private static HttpClient client;

		public ActivateFreeUserServer(HttpClientFactory factory)
		{
			// A factory passed to any later instance is ignored, so its proxy settings never take
			// effect.
			if (ActivateFreeUserServer.client == null)
			{
				ActivateFreeUserServer.client = factory.Create();
			}
		}

		public async Task<bool> ExecuteAsync(Inquiry q)
		{
			// True only when the response body equals the local hash exactly. The hash includes
			// DateTime.Today.ToShortDateString, so the expected value changes daily and follows
			// the current culture's date format.
			return await CallAPI(q) == GenerateId();
		}

		private string GenerateId()
		{
			return SHA256HASH.CreateWithSugar(EvnelorID.CreateEvnelorIDOriginal() + DateTime.Today.ToShortDateString());
		}

		private async Task<string> CallAPI(Inquiry q)
		{
			string requestUri = GALNOTO.Auth.Properties.Settings.Default.ActivateEvnelorUrlBase + StringResolver.aau(1877852532) + q.EvnelorId + StringResolver.aau(1877853554) + q.Version + StringResolver.aau(1877853554);
			HttpResponseMessage response = await ActivateFreeUserServer.client.GetAsync(requestUri);
			// The body is read before the status check. On a non-success status,
			// EnsureSuccessStatusCode throws HttpRequestException and the body is discarded.
			string result = await response.Content.ReadAsStringAsync();
			response.EnsureSuccessStatusCode();
			return result;
		}
	}
	public class HttpClientFactory
	{
		private enum HttpClientState
		{
			Default = 0,
			ProxyMode = 1
		}

		private HttpClientState state;

		private HttpClientHandler handler;

		public HttpClientFactory()
		{
			state = HttpClientState.Default;
		}

		/// <summary>
		/// This overload always selects ProxyMode, so Create passes the handler even when useProxy
		/// is false; that handler then has proxy use turned off.
		/// </summary>
		public HttpClientFactory(bool useProxy, string proxyUrl, bool enablePasword, string user = "", string password = "")
		{
			state = HttpClientState.ProxyMode;
			if (useProxy)
			{
				handler = new HttpClientHandler
				{
					UseProxy = useProxy,
					Proxy = new WebProxy(proxyUrl)
				};
			}
			else
			{
				handler = new HttpClientHandler
				{
					UseProxy = useProxy
				};
			}
			// Credentials are attached only when a WebProxy exists, which is when useProxy is
			// true.
			if (useProxy && enablePasword)
			{
				handler.Proxy.Credentials = new NetworkCredential(user, password);
			}
		}

		public HttpClient Create()
		{
			switch (state)
			{
			case HttpClientState.Default:
				return new HttpClient();
			case HttpClientState.ProxyMode:
				// Every client this factory creates wraps the same handler instance.
				return new HttpClient(handler);
			default:
				throw new Exception(StringResolver.aau(1877852559));
			}
		}
	}
	/// <summary>
	/// Property names match snake_case JSON keys, so Newtonsoft can bind them by name without
	/// attributes.
	/// </summary>
	public class rc_ip_license_ErrorResponse
	{
		private int _code;

		private string _errorMessage;

		public int code
		{
			get
			{
				return _code;
			}
			set
			{
				_code = value;
			}
		}

		public string error_message
		{
			get
			{
				return _errorMessage;
			}
			set
			{
				_errorMessage = value;
			}
		}
	}
}
namespace GALNOTO.Auth.Models.Data
{
	/// <summary>
	/// Both fields are placed into the activation request URL as they are.
	/// </summary>
	public struct Inquiry
	{
		public string EvnelorId;

		public string Version;
	}
}
namespace GALNOTO.Auth.Models.Models.Data
{
	public class LicenseCode
	{
		private string _licenseCode1 = string.Empty;

		private string _licenseCode2 = string.Empty;

		private string _licenseHash1 = string.Empty;

		private string _licenseHash2 = string.Empty;

		public string Code1 => _licenseCode1;

		public string Code2 => _licenseCode2;

		public string Hash1 => _licenseHash1;

		public string Hash2 => _licenseHash2;

		/// <summary>
		/// Hash1 hashes the identifier plus the expiry date string, and Hash2 hashes the identifier
		/// plus the flags string.
		/// </summary>
		public LicenseCode(DateTime expireDate, string flags)
		{
			string hash = SHA256HASH.CreateWithSugar(EvnelorID.CreateEvnelorIDOriginal() + Common.ExpireDateToString(expireDate));
			string hash2 = SHA256HASH.CreateWithSugar(EvnelorID.CreateEvnelorIDOriginal() + flags);
			Initialize(hash, hash2);
		}

		public LicenseCode(string hash1, string hash2)
		{
			Initialize(hash1, hash2);
		}

		private void SetLicenseCode1(string licenseCode1)
		{
			_licenseCode1 = licenseCode1;
		}

		private void SetLicenseCode2(string licenseCode2)
		{
			_licenseCode2 = licenseCode2;
		}

		private void SetHash1(string hash1)
		{
			_licenseHash1 = hash1;
		}

		private void SetHash2(string hash2)
		{
			_licenseHash2 = hash2;
		}

		/// <summary>
		/// Code1 and Code2 are DPAPI.EncryptWithShuffle outputs of the hashes, and the raw hashes
		/// are kept for comparison.
		/// </summary>
		private void Initialize(string hash1, string hash2)
		{
			SetLicenseCode1(GetDecodeString(hash1));
			SetLicenseCode2(GetDecodeString(hash2));
			SetHash1(hash1);
			SetHash2(hash2);
		}

		private static string GetDecodeString(string hash)
		{
			return DPAPI.EncryptWithShuffle(hash);
		}

		/// <summary>
		/// Recomputes both hashes for the current identifier and returns true only if both equal
		/// the stored ones.
		/// </summary>
		public bool ValidateHash(DateTime expireDate, string flags)
		{
			string text = SHA256HASH.CreateWithSugar(EvnelorID.CreateEvnelorIDOriginal() + Common.ExpireDateToString(expireDate));
			string text2 = SHA256HASH.CreateWithSugar(EvnelorID.CreateEvnelorIDOriginal() + flags);
			return Hash1 == text && Hash2 == text2;
		}

		/// <summary>
		/// Empty codes are rejected before decryption. Null is not equal to string.Empty, so it
		/// reaches DecryptWithShuffle.
		/// </summary>
		public bool ValidateCode(string licenseCode1, string licenseCode2)
		{
			if (licenseCode1 == string.Empty)
			{
				return false;
			}
			if (licenseCode2 == string.Empty)
			{
				return false;
			}
			string text = DPAPI.DecryptWithShuffle(licenseCode1);
			string text2 = DPAPI.DecryptWithShuffle(licenseCode2);
			return Hash1 == text && Hash2 == text2;
		}
	}
	public class LicenseFlag
	{
		private bool _ProEnabled;

		private bool _RewriteEnabled;

		private int _FigPlanCode;

		private bool _RCToolsEnabled;

		private int[] _FlagsCode;

		private string _FlagsCodeString;

		public bool ProEnabled => _ProEnabled;

		public bool RewriteEnabled => _RewriteEnabled;

		public int FigPlanCode => _FigPlanCode;

		public bool RCToolsEnabled => _RCToolsEnabled;

		public int[] FlagsCode => _FlagsCode;

		public string FlagsCodeString => _FlagsCodeString;

		/// <summary>
		/// The string is stored unchanged, and the parsed digits set the properties.
		/// </summary>
		public LicenseFlag(string flagsCodeString)
		{
			SetFlagsCodeString(flagsCodeString);
			SetFlagsCodeArray(ParseToArray(flagsCodeString));
			SetProperty(FlagsCode);
		}

		public LicenseFlag(bool pro, bool rewrite, int fig, bool rctools)
		{
			SetProEnabled(pro);
			SetRewriteEnabled(rewrite);
			SetFigPlanCode(fig);
			SetRCToolsEnabled(rctools);
			SetFlagsCodeArray(CreateFlagsCodeArray());
			SetFlagsCodeString(CreateFlagsCodeString(FlagsCode));
		}

		private void SetProEnabled(bool e)
		{
			_ProEnabled = e;
		}

		private void SetRewriteEnabled(bool e)
		{
			_RewriteEnabled = e;
		}

		private void SetFigPlanCode(int e)
		{
			_FigPlanCode = e;
		}

		private void SetRCToolsEnabled(bool e)
		{
			_RCToolsEnabled = e;
		}

		private void SetFlagsCodeArray(int[] e)
		{
			_FlagsCode = e;
		}

		private void SetFlagsCodeString(string e)
		{
			_FlagsCodeString = e;
		}

		private string CreateFlagsCodeString(int[] e)
		{
			string[] value = e.Select((int i) => i.ToString()).ToArray();
			return string.Join(string.Empty, value);
		}

		/// <summary>
		/// Index order is RCTools, FigPlanCode, Rewrite, Pro. For example, pro=true, rewrite=false,
		/// fig=2, rctools=true gives {1,2,0,1}, which is "1201".
		/// </summary>
		private int[] CreateFlagsCodeArray()
		{
			int num = RCToolsEnabled ? 1 : 0;
			int figPlanCode = FigPlanCode;
			int num2 = RewriteEnabled ? 1 : 0;
			int num3 = ProEnabled ? 1 : 0;
			return new int[4]
			{
				num,
				figPlanCode,
				num2,
				num3
			};
		}

		/// <summary>
		/// Reads the first four characters as single digits, and extra characters are ignored. A
		/// shorter string throws IndexOutOfRangeException, and a non-digit throws FormatException.
		/// Only a FigPlanCode from 0 to 9 survives a round trip through the string.
		/// </summary>
		public int[] ParseToArray(string flagsString)
		{
			return new int[4]
			{
				int.Parse(flagsString[0].ToString()),
				int.Parse(flagsString[1].ToString()),
				int.Parse(flagsString[2].ToString()),
				int.Parse(flagsString[3].ToString())
			};
		}

		/// <summary>
		/// Any value other than 1 counts as false, so 2 in slot 0 disables RCTools.
		/// </summary>
		public void SetProperty(int[] flags)
		{
			SetRCToolsEnabled(flags[0] == 1);
			SetFigPlanCode(flags[1]);
			SetRewriteEnabled(flags[2] == 1);
			SetProEnabled(flags[3] == 1);
		}
	}
}
