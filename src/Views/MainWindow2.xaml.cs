/*
 * Hosts the pages in a frame and opens HomePage with this window's view model.
 */
using MahApps.Metro.Controls;
using GALNOTO.Auth.ViewModels;

namespace Views
{
    public sealed partial class MainWindow2 : MetroWindow
    {
        /// <summary>
        /// When no view model is supplied, a new one is created.
        /// </summary>
        public MainWindow2() : this(new MainViewModel())
        {

        }

        public MainWindow2(MainViewModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;

            contentFrame.Navigate(new HomePage((MainViewModel)DataContext));
        }
    }
}
