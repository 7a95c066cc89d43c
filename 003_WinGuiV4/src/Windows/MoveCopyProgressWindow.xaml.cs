using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for MoveCopyProgressWindow.xaml
    /// </summary>
    public partial class MoveCopyProgressWindow : Window
    {
        public MoveCopyProgressWindow()
        {
            InitializeComponent();
            Loaded += MoveCopyProgressWindow_Loaded;
        }

        void MoveCopyProgressWindow_Loaded(object sender, RoutedEventArgs e)
        {
            DwmDropShadow.DropShadowToWindow(this);
        }

        private void _this_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {

        }

        private void _this_KeyDown(object sender, KeyEventArgs e)
        {

        }

        void close(bool success)
        {

            try
            {
                DialogResult = success;
            }
            catch (Exception)
            {
                Close();
            }
        }
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                try
                {
                    this.DragMove();
                }
                catch (InvalidOperationException) { }//gui closed
        }

        private void interrupt_Click(object sender, RoutedEventArgs e)
        {
            close(false);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            close(false);
        }
    }
}
