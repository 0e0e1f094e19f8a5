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
		/// <summary>
		/// Every page is handed the same MainViewModel, so values entered on one page carry over
		/// when the wizard navigates.
		/// </summary>
		public HomePage(MainViewModel vm)
		{
			this.InitializeComponent();
			this.DataContext = vm;
		}
		/// <summary>
		/// Closing the main window ends the whole wizard from this page.
		/// </summary>
		private void OnCancel(object sender, RoutedEventArgs e)
		{
			Application.Current.MainWindow.Close();
		}
	}
}
