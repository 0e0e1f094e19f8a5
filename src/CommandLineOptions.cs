/*
 * Carries the switches the CommandLine parser reads from the program's arguments; each Option
 * attribute names a long switch whose value goes into the matching backing field. Switches left
 * out keep their defaults: false for the flags and null for the strings.
 */
using CommandLine;

public sealed class CommandLineOptions
{
	private bool ipAuth;

	private string configPath;

	private bool authOnline;

	private bool authOnlineOnly;

	private string licenseKey;

	private string exitToken;

	[Option("ip-auth", HelpText = "IPアドレス認証を実行します。")]
	public bool IpAuth
	{
		get
		{
			return ipAuth;
		}
		set
		{
			ipAuth = value;
		}
	}

	[Option("config", HelpText = "利用する設定ファイルを指定します。")]
	public string ConfigPath
	{
		get
		{
			return configPath;
		}
		set
		{
			configPath = value;
		}
	}

	[Option("auth-online", HelpText = "オンライン認証を実行して継続起動します。")]
	public bool AuthOnline
	{
		get
		{
			return authOnline;
		}
		set
		{
			authOnline = value;
		}
	}

	/// <summary>
	/// Nothing here makes this and AuthOnline exclusive, so both can be true at once.
	/// </summary>
	[Option("auth-online-only", HelpText = "オンライン認証を実行して終了します。")]
	public bool AuthOnlineOnly
	{
		get
		{
			return authOnlineOnly;
		}
		set
		{
			authOnlineOnly = value;
		}
	}

	/// <summary>
	/// This is the only option with a short alias, so -k and --key both set it.
	/// </summary>
	[Option('k', "key", HelpText = "オンライン認証に使用するライセンスキーを上書きします。")]
	public string LicenseKey
	{
		get
		{
			return licenseKey;
		}
		set
		{
			licenseKey = value;
		}
	}

	/// <summary>
	/// Read by CommandLineParser. It is no option, so the command line never fills it and it stays
	/// null.
	/// </summary>
	public string ExitToken
	{
		get
		{
			return exitToken;
		}
		set
		{
			exitToken = value;
		}
	}
}
