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
        /// <summary>
        /// Every page reached from here receives this same view model, so state persists across
        /// navigation.
        /// </summary>
        public HomePage(MainViewModel mainViewModel)
        {
            InitializeComponent();
            this.DataContext = mainViewModel;
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The cast requires DataContext to still be a MainViewModel, and NavigationService is
            // only available once the page is hosted in a frame.
            ModeSelectPage page2 = new ModeSelectPage((MainViewModel)DataContext);
            NavigationService.Navigate(page2);
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.Close();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            ExitPage page3 = new ExitPage((MainViewModel)DataContext);
            NavigationService.Navigate(page3);
        }
    }
}
