using System;
using System.Windows;
using System.Windows.Controls;
using WinGuiV4.GuiModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// The main page: the tresor list of the signed-in user and the content of the selected tresor.
    /// </summary>
    public partial class MainWindow : UserControl
    {
        /// <summary>The width of the tresor list column.</summary>
        public static double TresorListWidth = 300;

        /// <summary>The window whose activation the page listens to (Window.GetWindow is null once the page is unloaded).</summary>
        private Window hostWindow;

        public MainWindow()
        {
            InitializeComponent();
            attach();
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            attach();
            hostWindow = Window.GetWindow(this);
            if (hostWindow != null)
                hostWindow.Activated += window_Activated;
        }

        private void MainWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            if (hostWindow != null)
                hostWindow.Activated -= window_Activated;
            hostWindow = null;
        }

        /// <summary>The window comes to the front: the selected tresor's path is checked again (TresorsModel.WindowActivated).</summary>
        private async void window_Activated(object sender, EventArgs e)
        {
            var tresorsModel = (Application.Current.Resources["mainModel"] as MainModel)?.TresorsModel;
            if (tresorsModel != null)
                await tresorsModel.WindowActivated();
        }

        /// <summary>Shows the main model's window state and lets the list be scrolled to a tresor.</summary>
        private void attach()
        {
            var mainModel = Application.Current.Resources["mainModel"] as MainModel;
            DataContext = mainModel?.MainWindowVM;
            if (mainModel != null)
                mainModel.MainWindowVM.TresorsVM.ScrollToTresor = tresor => tresorList.ScrollIntoView(tresor);
        }

        private void tresorList_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.VerticalChange > 0 && e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
                (Application.Current.Resources["mainModel"] as MainModel)?.MainWindowVM.TresorsVM.RaiseScrolledToEnd();
        }
    }
}
