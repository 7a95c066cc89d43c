using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;
using WinGuiV4.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices.ComTypes;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for RenameWarningWindow.xaml
    /// </summary>
    public partial class RenameWarningWindow : Window
    {
        public bool IsDontNotifyChecked { get; set; }

        public RenameWarningWindow()
        {
            InitializeComponent();
            IsDontNotifyChecked = false;

            DataContext = this;
            Loaded += RenameWarningWindow_Loaded;
        }

        private void RenameWarningWindow_Loaded(object sender, RoutedEventArgs e)
        {
            DwmDropShadow.DropShadowToWindow(this);
        }


        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                try
                {
                    DragMove();
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                close(false);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            close(true);
        }       

        void close(bool success)
        {
            try
            {
                DialogResult = success;
            }
            catch
            {
                Close();
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

            close(false);
        }

        private void WinX_Click(object sender, RoutedEventArgs e)
        {
            close(false);
        }

    }    
}
