/*
 * Final wizard page bound to the shared view model; its cancel handler closes the application's
 * main window rather than navigating further.
 */
using GALNOTO.Auth.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Views
{
	/// <summary>
	/// ExitPage.xaml の相互作用ロジック
	/// </summary>
	public partial class ExitPage : Page
	{
		public ExitPage(MainViewModel vm)
		{
			this.InitializeComponent();
			this.DataContext = vm;
		}

		private void DoCancel(object sender, RoutedEventArgs e)
		{
			Application.Current.MainWindow.Close();
		}
	}
}
