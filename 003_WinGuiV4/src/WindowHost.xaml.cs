using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;

namespace WinGuiV4
{
    /// <summary>
    /// The program's one top-level window (App.Current.MainWindow). WindowsSwitcher navigates it between the pages (sign-in pages, main page);
    /// the dialogs (IDialogUserControl) are shown inside it over the page, the latest on top. Closing it only hides it: the program lives on in the tray.
    /// </summary>
    public partial class WindowHost : Window, IDialogHostWindow
    {
        /// <summary>A shown dialog's entry; it is the dialog's HostWindow, so that the dialog closes its own entry, not whichever is on top.</summary>
        private class ShownDialog : IDialogHostWindow
        {
            public WindowHost Host;
            public IDialogUserControl Content;
            public TaskCompletionSource<ModalDialogResult> Result;
            public bool SuperBlocking;

            public bool IsModalDialogShowing() { return Host.IsModalDialogShowing(); }
            public Task<ModalDialogResult> ShowModalDialogQuestionAsync(IDialogUserControl dialogContent) { return Host.ShowModalDialogQuestionAsync(dialogContent); }
            public Task<ModalDialogResult> ShowSuperBlockingModalDialogQuestionAsync(IDialogUserControl dialogContent) { return Host.ShowSuperBlockingModalDialogQuestionAsync(dialogContent); }
            public void ShowModalDialogQuestion(IDialogUserControl dialogContent) { Host.ShowModalDialogQuestion(dialogContent); }
            public Task<ModalDialogResult> ShowModalDialogAsync(IDialogUserControl dialogContent) { return Host.ShowModalDialogAsync(dialogContent); }
            public void ShowModalDialog(IDialogUserControl dialogContent) { Host.ShowModalDialog(dialogContent); }
            public void ReportBlockingDialogResultAndClose(ModalDialogResult result) { Host.close(this, result); }
            public void CloseWithoutReportingNonblockingDialogResult() { Host.close(this, ModalDialogResult.Exit); }
        }

        private readonly List<ShownDialog> dialogs = new List<ShownDialog>();

        public WindowHost()
        {
            InitializeComponent();
        }

        #region Pages

        public void Navigate(UserControl page)
        {
            Navigate(page, null);
        }

        /// <summary>Shows the page; a switchable page gets the state handed over.</summary>
        public void Navigate(UserControl page, object state)
        {
            pageHost.Content = page;
            if (page is ISwitchableWindow)
                (page as ISwitchableWindow).UtilizeState(state);
        }

        /// <summary>Sizes the window for the main page: at least its minimum size.</summary>
        public void LoadUserSettings()
        {
            if (Width < MinWidth || double.IsNaN(Width))
                Width = MinWidth;
            if (Height < MinHeight || double.IsNaN(Height))
                Height = MinHeight;
        }

        /// <summary>Keeps the window inside the screen's work area: shrinks it where it is larger and moves it in where it stands out.</summary>
        public void FitIntoWindow()
        {
            if (WindowState != WindowState.Normal)
                return;
            var area = SystemParameters.WorkArea;
            if (Width > area.Width)
                Width = Math.Max(MinWidth, area.Width);
            if (Height > area.Height)
                Height = Math.Max(MinHeight, area.Height);
            Left = Math.Max(area.Left, Math.Min(Left, area.Right - Width));
            Top = Math.Max(area.Top, Math.Min(Top, area.Bottom - Height));
        }

        /// <summary>Shows the hint of a drag and drop over the window (what dropping here does); none where dropping isn't possible.</summary>
        public void ActivateDragDropTooltip(string text, DragDropEffects effect)
        {
            dragDropTooltipText.Text = text;
            dragDropTooltip.Visibility = effect == DragDropEffects.None ? Visibility.Collapsed : Visibility.Visible;
        }

        public void UpdateDragDropTooltipText(string text)
        {
            dragDropTooltipText.Text = text;
        }

        public void DeactivateDragDropTooltip()
        {
            dragDropTooltip.Visibility = Visibility.Collapsed;
        }

        private void WindowHost_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }

        /// <summary>The caption of the borderless sign-in pages: minimise, close (hides to the tray), and a mouse-down drags the window.</summary>
        private void minimizeButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void WindowHost_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left && WindowStyle == WindowStyle.None)
                DragMove();
        }

        #endregion

        #region Dialogs

        public bool IsModalDialogShowing()
        {
            return dialogs.Count > 0;
        }

        public Task<ModalDialogResult> ShowModalDialogQuestionAsync(IDialogUserControl dialogContent)
        {
            return show(dialogContent, false);
        }

        public Task<ModalDialogResult> ShowSuperBlockingModalDialogQuestionAsync(IDialogUserControl dialogContent)
        {
            return show(dialogContent, true);
        }

        public void ShowModalDialogQuestion(IDialogUserControl dialogContent)
        {
            show(dialogContent, false);
        }

        public Task<ModalDialogResult> ShowModalDialogAsync(IDialogUserControl dialogContent)
        {
            return show(dialogContent, false);
        }

        public void ShowModalDialog(IDialogUserControl dialogContent)
        {
            show(dialogContent, false);
        }

        /// <summary>The top dialog answered: its caller gets the result and the dialog goes. A shown dialog reports through its own entry (its HostWindow).</summary>
        public void ReportBlockingDialogResultAndClose(ModalDialogResult result)
        {
            close(dialogs.LastOrDefault(), result);
        }

        /// <summary>The top dialog goes without an answer (its caller gets Exit).</summary>
        public void CloseWithoutReportingNonblockingDialogResult()
        {
            close(dialogs.LastOrDefault(), ModalDialogResult.Exit);
        }

        private Task<ModalDialogResult> show(IDialogUserControl content, bool superBlocking)
        {
            var shown = new ShownDialog { Host = this, Content = content, Result = new TaskCompletionSource<ModalDialogResult>(), SuperBlocking = superBlocking };
            content.HostWindow = shown;
            dialogs.Add(shown);
            showTop();
            return shown.Result.Task;
        }

        private void close(ShownDialog shown, ModalDialogResult result)
        {
            if (shown == null || !dialogs.Remove(shown))
                return;
            showTop();
            shown.Result.TrySetResult(result);
        }

        private void showTop()
        {
            var top = dialogs.LastOrDefault();
            if (top == null)
            {
                dialogHost.Content = null;
                dialogLayer.Visibility = Visibility.Collapsed;
                return;
            }
            int topMargin = top.Content.IsTopAligned();
            dialogHost.VerticalAlignment = topMargin >= 0 ? VerticalAlignment.Top : VerticalAlignment.Center;
            dialogHost.Margin = new Thickness(0, Math.Max(0, topMargin), 0, 0);
            dialogHost.Content = top.Content;
            dialogLayer.Visibility = Visibility.Visible;
            (top.Content as UIElement)?.Focus();
        }

        /// <summary>Escape or a click beside the dialog asks the top dialog to close; it closes only where it allows it and isn't super-blocking.</summary>
        private bool askTopToClose()
        {
            var top = dialogs.LastOrDefault();
            if (top == null || top.SuperBlocking || !top.Content.CanClose())
                return false;
            top.Content.Close(false);
            return true;
        }

        private void dialogLayer_MouseDown(object sender, MouseButtonEventArgs e)
        {
            askTopToClose();
        }

        private void dialogHost_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void WindowHost_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape && askTopToClose())
                e.Handled = true;
        }

        #endregion
    }
}
