#region Imports

using System.Diagnostics;

#endregion

public static partial class ExternalTools2
{
	/// <summary>
	/// 開くときのウィンドウの状態
	/// </summary>
	public enum ShellWindowStyle
	{
		Normal,
		Hidden,
		Minimized,
		Maximized
	}

	/// <summary>
	/// ファイルを関連付けられたプログラムで開く（シェル実行）
	/// </summary>
	public static void ShellExecute(string path, ShellWindowStyle style, string arguments)
	{
		var info = new ProcessStartInfo(path)
		{
			UseShellExecute = true,
			Arguments = arguments ?? string.Empty,
			WindowStyle = (ProcessWindowStyle)style,
		};
		Process.Start(info);
	}
}
