/*
 * Wizard page that goes back to mode selection, or runs bypass-code activation on the shared view
 * model and moves on to the exit page.
 */
using GALNOTO.Auth.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Views
{
	/// <summary>
	/// BypassCodePage.xaml の相互作用ロジック
	/// </summary>
	public partial class BypassCodePage : Page
	{
		public BypassCodePage(MainViewModel vm)
		{
			this.InitializeComponent();
			this.DataContext = vm;
		}

		private void DoBack(object sender, RoutedEventArgs e)
		{
			var back = new ModeSelectPage((MainViewModel)this.DataContext);
			this.NavigationService.Navigate(back);
		}

		private void DoNext(object sender, RoutedEventArgs e)
		{
			((MainViewModel)this.DataContext).ActivateByPassCodeCommand.Execute();
			// Activation is invoked before navigating, so the exit page appears only once Execute
			// returns.
			var next = new ExitPage((MainViewModel)this.DataContext);
			this.NavigationService.Navigate(next);
		}
	}
}
