/*
 * Page whose cancel handler closes the application's main window instead of navigating to another
 * page.
 */
using GALNOTO.Auth.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Views
{
	/// <summary>
	/// HomePage.xaml の相互作用ロジック
	/// </summary>
	public partial class HomePage : Page
	{
		private void OnCancel(object sender, RoutedEventArgs e)
		{
			Application.Current.MainWindow.Close();
		}
	}
}
