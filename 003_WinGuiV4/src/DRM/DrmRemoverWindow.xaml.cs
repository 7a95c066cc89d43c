/*
 * Code-behind for a dialog window. Once loaded, it gives a DrmRemoverViewModel found in its
 * DataContext a close callback. The window closes on Escape or the cancel button and can be
 * dragged by its grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WinGuiV4.DRM
{
    /// <summary>
    /// Interaction logic for DrmRemoverWindow.xaml
    /// </summary>
    public partial class DrmRemoverWindow : Window
    {
        public DrmRemoverWindow()
        {
            InitializeComponent();
            // Reading DataContext in Loaded rather than in the constructor lets a data context
            // assigned after construction still receive the callback.
            this.Loaded += DrmRemoverWindow_Loaded;
        }

        private void DrmRemoverWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is DrmRemoverViewModel drmRemoverVm)
            {
                drmRemoverVm.CloseTheDialog = close;
            }
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Hyperlink_Click_1(object sender, RoutedEventArgs e)
        {
        }

        private void Hyperlink_Click_2(object sender, RoutedEventArgs e)
        {
        }

        private void _this_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                e.Handled = true;
                close(false);
            }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                try
                {
                    // DragMove throws InvalidOperationException when the left button is no longer
                    // pressed, and the empty catch simply ignores that case.
                    this.DragMove();
                }
                catch (InvalidOperationException)
                {
                }
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            close(false);
        }

        /// <summary>
        /// The bool argument is ignored, so every caller gets the same result: the window closes.
        /// </summary>
        private void close(bool p)
        {
            this.Close();
        }
    }
}
