/*
 * Wizard step that picks the next page from the radio selection, or jumps to the home page,
 * handing the same view model to each.
 */
using GALNOTO.Auth.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Views
{
	/// <summary>
	/// ModeSelectPage.xaml の相互作用ロジック
	/// </summary>
	public partial class ModeSelectPage : Page
	{
		public ModeSelectPage(MainViewModel vm)
		{
			this.InitializeComponent();
			this.DataContext = vm;
		}

		void DoNext(object sender, RoutedEventArgs e)
		{
			// IsChecked is a nullable bool; comparing with true sends both unchecked and null to
			// the bypass-code branch.
			if (this.FirstModeRadio.IsChecked == true)
			{
				((MainViewModel)this.DataContext).ActivateCommand.Execute();
				var nextPage = new ExitPage((MainViewModel)this.DataContext);
				this.NavigationService.Navigate(nextPage);
			}
			else
			{
				var nextPage = new BypassCodePage((MainViewModel)this.DataContext);
				this.NavigationService.Navigate(nextPage);
			}
		}

		void DoByPassCode(object sender, RoutedEventArgs e)
		{
			var next = new HomePage((MainViewModel)this.DataContext);
			this.NavigationService.Navigate(next);
		}
	}
}
