/*
 * Holds process-wide state as public static fields: configuration, results, the main application
 * context, a work flag set, start time, and a service host and contract. The paths under the
 * setting folder are built from EvnelorConfig when the type is initialized. FilePaths builds three
 * table paths beside the executable when that nested class is first used.
 */
#region Imports

using EVNELOR.Data;
using EVNELOR.Data.Descriptions;
using GALNOTO.Config;
using System.ServiceModel;

#endregion

public static class SharedState
{
	public static EvnelorConfig Config;
	public static Results results = new Results();
	public static AppContext mainWindow;
	public static FlagSet workState = new FlagSet();
	public static System.DateTime startTime;
	public static ServiceHost serviceHost;
	public static EVNELOR.Contract.ISyuseiContract syuseiService;
	/// <summary>
	/// Starts as an empty string, not null, so GetCheckedFilePath returns an empty string until
	/// SetCheckedFilePath is called.
	/// </summary>
	private static string checkedFilePath = string.Empty;
	/// <summary>
	/// These are computed once, when SharedState is first used; changing the setting folder later does
	/// not recompute them.
	/// </summary>
	public static string dataFilePath = EvnelorConfig.GetSettingFolderPath()+@"\readokihedge.dll";
	public static string logFilePath = EvnelorConfig.GetSettingFolderPath()+@"\readokihedge.xml";
	public static string LogPath = EvnelorConfig.GetSettingFolderPath()+@"\readokishoudaku.dll";
	/// <summary>
	/// Unlike the fields above, this holds only a leading backslash and a file name, so a folder
	/// must be put in front of it.
	/// </summary>
	public static string defaultFileName = @"\readokishoudaku.xml";

	public static string GetCheckedFilePath()
	{
		return checkedFilePath;
	}
	public static void SetCheckedFilePath(string value)
	{
		checkedFilePath = value;
	}
	public static string GetExecutableFolder()
	{
		// The result ends with a backslash, so FilePaths can append bare file names; for example,
		// C:\App\app.exe gives C:\App\.
		return System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\";
	}

	public static class FilePaths
	{
		public static string dictionaryPath = SharedState.GetExecutableFolder()+"symbol.tbl";
		public static string patternsPath = SharedState.GetExecutableFolder()+"symbol.fmt";
		public static string rulesPath = SharedState.GetExecutableFolder()+"symbol.vcb";
	}
}
