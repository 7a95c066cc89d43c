using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DotNetApiInterface.Enums;
using WinGuiV4.Properties;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// The program's message boxes: a ZenlavoMessageBox dialog inside the host window (App.Current.MainWindow as IDialogHostWindow).
    /// The *Async forms return when the user answered; the *Dialog forms don't wait; the *MessageBox forms wait on the GUI thread.
    /// The bool after the icon shows the "contact support" line.
    /// </summary>
    public static class MessageBoxShows
    {
        private static IDialogHostWindow host
        {
            get { return App.Current.MainWindow as IDialogHostWindow; }
        }

        /// <summary>Shows the box and gives the answer; without a host window the system message box stands in.</summary>
        private static Task<ModalDialogResult> show(ZenlavoMessageBoxViewModel viewModel, string linkCaption = null)
        {
            var dispatcher = Application.Current.Dispatcher;
            if (!dispatcher.CheckAccess())
                return dispatcher.Invoke(() => show(viewModel, linkCaption));

            var hostWindow = host;
            if (hostWindow == null)
            {
                var answer = MessageBox.Show(viewModel.MessageBoxText + (string.IsNullOrEmpty(viewModel.SecondLineText) ? "" : Environment.NewLine + Environment.NewLine + viewModel.SecondLineText),
                                             "Zenlavo", viewModel.IsOnlyOk ? MessageBoxButton.OK : MessageBoxButton.OKCancel, image(viewModel.MessageBoxIconType));
                return Task.FromResult(answer == MessageBoxResult.OK ? ModalDialogResult.Yes : ModalDialogResult.No);
            }
            App.Current.MainWindow.ShowWindow();
            return hostWindow.ShowModalDialogQuestionAsync(new ZenlavoMessageBox(viewModel, linkCaption));
        }

        private static MessageBoxImage image(MessageBoxIconTypes type)
        {
            switch (type)
            {
                case MessageBoxIconTypes.Error: return MessageBoxImage.Error;
                case MessageBoxIconTypes.Warning: return MessageBoxImage.Warning;
                case MessageBoxIconTypes.Success: return MessageBoxImage.Information;
                default: return MessageBoxImage.None;
            }
        }

        /// <summary>Waits for the answer; on the GUI thread the GUI keeps running meanwhile (a nested message loop).</summary>
        private static T wait<T>(Task<T> task)
        {
            if (!task.IsCompleted && Application.Current.Dispatcher.CheckAccess())
            {
                var frame = new DispatcherFrame();
                task.ContinueWith(t => frame.Continue = false, TaskScheduler.Default);
                Dispatcher.PushFrame(frame);
            }
            return task.Result;
        }

        private static ZenlavoMessageBoxViewModel model(string text, string okText, string cancelText, bool onlyOk, MessageBoxIconTypes icon, bool showSupportLine, string secondLine)
        {
            return new ZenlavoMessageBoxViewModel(text, okText, cancelText, onlyOk, icon, secondLine ?? "") { ShowSupportLine = showSupportLine };
        }

        #region Information (one button)

        /// <summary>doSend shows the "contact support" line; description is the second line; dialogIsModal waits until the box is closed.</summary>
        public static void ShowUnknownErrorDialog(string text, string okText = null, MessageBoxIconTypes icon = MessageBoxIconTypes.Error, bool doSend = false, string description = "", bool dialogIsModal = false)
        {
            var shown = show(model(text, okText ?? Resources.MessageBox_OK, "", true, icon, doSend, description));
            if (dialogIsModal)
                wait(shown);
        }

        public static Task ShowUnknownErrorDialogAsync(string text, string okText, MessageBoxIconTypes icon = MessageBoxIconTypes.Error, bool doSend = false, string description = "", bool dialogIsModal = false)
        {
            return show(model(text, okText, "", true, icon, doSend, description));
        }

        public static void ShowUnknownErrorMessageBox(string text, string okText, bool showSupportLine = false, string secondLine = "")
        {
            wait(show(model(text, okText, "", true, MessageBoxIconTypes.Error, showSupportLine, secondLine)));
        }

        /// <summary>The error of a failed file share (encrypted link), worded by the core's error code.</summary>
        public static void ShowFileShareErrorDialog(GarrimexErrorCode errorCode, string fileName, ulong maximumFileSize, ulong maximumLinkCount)
        {
            string header, description;
            switch (errorCode)
            {
                case GarrimexErrorCode.LiveLinkFileTooBig:
                case GarrimexErrorCode.LiveLinkSizeLimitExceeded:
                    header = Resources.EncryptedLinkErrorMessage_BigFile;
                    description = Resources.EncryptedLinkErrorMessage_BigFileDesc + " " + CommonUtils.FormatBytes(maximumFileSize, "MB", true);
                    break;
                case GarrimexErrorCode.LiveLinkMonthlyLimit:
                case GarrimexErrorCode.LiveLinkMonthlyLimitReached:
                    header = Resources.EncryptedLinkErrorMessage_Limit;
                    description = Resources.EncryptedLinkErrorMessage_LimitDesc + " (" + maximumLinkCount + ")";
                    break;
                case GarrimexErrorCode.LiveLinkPolicyDenied:
                    header = Resources.EncryptedLinkErrorMessage_Policy;
                    description = Resources.EncryptedLinkErrorMessage_PolicyDesc;
                    break;
                default:
                    header = Resources.EncryptedLinkErrorMessage_UploadFailed;
                    description = Resources.EncryptedLinkErrorMessage_UploadFailedUnknown;
                    break;
            }
            ShowUnknownErrorDialog(header, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, fileName + ": " + description);
        }

        #endregion

        #region Questions (two buttons)

        public static async Task<bool> ShowSomeQuestionDialogAsync(string text, string okText, string cancelText, MessageBoxIconTypes icon = MessageBoxIconTypes.Warning, string secondLine = "", bool showSupportLine = false)
        {
            return (await show(model(text, okText, cancelText, false, icon, showSupportLine, secondLine))).IsTrue();
        }

        public static bool ShowSomeQuestionMessageBox(string text, string okText, string cancelText)
        {
            return wait(show(model(text, okText, cancelText, false, MessageBoxIconTypes.Warning, false, ""))).IsTrue();
        }

        public static Task<bool> ShowUpgradeToProDialog(string text, string secondLine, string upgradeText, string laterText)
        {
            return ShowSomeQuestionDialogAsync(text, upgradeText, laterText, MessageBoxIconTypes.Warning, secondLine);
        }

        public static Task<bool> ShowUnsavedChangesDialog()
        {
            return ShowSomeQuestionDialogAsync(Resources.NewTresor_UnsavedInvites, Resources.MessageBox_Proceed, Resources.MessageBox_Cancel);
        }

        /// <summary>
        /// A question with a link besides the buttons: the OK button runs <paramref name="okCommand"/>; the answer is true only when the link was chosen.
        /// </summary>
        public static async Task<bool> ShowLinkableDialog(string text, string secondLine, string linkText, string cancelText, string okText, ICommand okCommand, bool showWarningIcon)
        {
            var result = await show(model(text, okText, cancelText, false, showWarningIcon ? MessageBoxIconTypes.Warning : MessageBoxIconTypes.None, false, secondLine), linkText);
            if (result == ModalDialogResult.Yes)
                okCommand?.Execute(null);
            return result == ModalDialogResult.OK;
        }

        #endregion
    }
}
