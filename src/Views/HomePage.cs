/*
 * The start page of the frame: its buttons open the mode-select or exit page, handing on the same
 * view model, or close the main window.
 */
using MahApps.Metro.Controls;
using GALNOTO.Auth.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Views
{
    /// <summary>
    /// HomePage.xaml の相互作用ロジック
    /// </summary>
    public sealed partial class HomePage : Page
    {
        public HomePage(MainViewModel mainViewModel)
        {
            InitializeComponent();
            // The handlers below cast this context back to MainViewModel.
            this.DataContext = mainViewModel;
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // An InvalidCastException is thrown if DataContext no longer holds a MainViewModel.
            NavigationService.Navigate(new ModeSelectPage((MainViewModel)DataContext));
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.Close();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new ExitPage((MainViewModel)DataContext));
        }
    }
}
