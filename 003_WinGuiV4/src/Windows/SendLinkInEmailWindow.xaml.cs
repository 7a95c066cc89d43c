/*
 * Code-behind for the send-link view. On load it gives the view model a SetFocus callback, it
 * routes each send-method button to that button's LinkSendMethodViewModel, and it keeps the link
 * text box focused and fully selected. Cancel closes the dialog through the view model's Host and
 * logs a don't-send metric, classified by the kind of link.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using System.Threading.Tasks;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for SendLinkInEmailWindow.xaml
    /// </summary>
	public partial class SendLinkInEmailWindow : UserControl
	{
        public SendLinkInEmailWindow()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(this.SendLinkInEmailWindow_Loaded);
		}

        private void SendLinkInEmailWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = this.DataContext as SendLinkInEmailViewModel;
            if (vm != null)
            {
                // Stored so the view model can ask the view to select the link.
                vm.SetFocus = (() =>
                {
                    this.SelectAllLink(this, new EventArgs());
                });
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (((sender as Button)?.DataContext as LinkSendMethodViewModel))?.ExecuteAction();
        }

        private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            // A first click on an unfocused box only gives it focus; marking the event handled
            // stops the default click handling from collapsing the selection into a caret.
            if (textbox != null && !textbox.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                textbox.Focus();
            }
        }

        private async void SelectAllLink(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null) return;
            tb.SelectAll();
            tb.Focus();

            // After 150 ms, if the selection is no longer active because focus moved elsewhere,
            // keyboard focus is forced back and the whole text is selected again.
            await Task.Delay(150);
            if (!tb.IsSelectionActive)
            {
                Keyboard.Focus(tb);
                tb.SelectAll();
                tb.Focus();
            }
        }

        private void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            var model = this.DataContext as SendLinkInEmailViewModel;
            model?.Host?.CloseDialog();
            // The link kind is chosen in this order: a tresor link wins, then a directory link is
            // logged as folder, and anything else is logged as file.
            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_DontSend, model.IsTresorLink ? LinkMetricType.tresor : (model.IsDirectoryLink ? LinkMetricType.folder : LinkMetricType.file), false);
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (textbox != null && !textbox.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                textbox.Focus();
            }

                // Every text change selects the whole text again.
                this.SelectAllLink(sender, e);
        }
    }
}
