/*
 * Dialog control for sharing. On load it hands ShareViewModel a close callback and watches
 * CurrentShareState, so that the invite field receives focus whenever the state becomes
 * InviteMembers. Both close paths report ModalDialogResult.Exit to HostWindow and then raise
 * Closed. CanClose allows closing only in the ShareMain or SendLinkInEmail states.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using System.Windows.Media.Animation;
using System.Timers;
using System.Windows.Threading;
using System.Threading.Tasks;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for ShareWindow.xaml
    /// </summary>
	public partial class ShareWindow : UserControl, IDialogUserControl
	{
        public ShareWindow()
        {
            InitializeComponent();
            Loaded += ShareWindow_Loaded;

            
        }

        private void ShareWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as ShareViewModel;
            if (vm == null)
                return;

            vm.CloseDialog = CloseTheDialog;

            // Focus is set only after a 150 ms wait, and BeginInvoke makes ForceSetFocus run on
            // the UI thread even if the continuation does not.
            vm.OnDangerousPropertyChanged( x => x.CurrentShareState, async () =>
            {
                if (vm.CurrentShareState == ShareState.InviteMembers)
                {
                    await Task.Delay(150);
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        invites.ForceSetFocus();
                    }));
                }
            });
        }


        public IDialogHostWindow HostWindow { get; set; }

        public void Close(bool blockingClose)
        {
            HostWindow.ReportBlockingDialogResultAndClose(ModalDialogResult.Exit);
            Closed?.Invoke( blockingClose );
        }


        /// <summary>
        /// Returns false when DataContext is not a ShareViewModel.
        /// </summary>
        public bool CanClose()
        {
            var vm = DataContext as ShareViewModel;
            if (vm != null && vm.CurrentShareState == ShareState.ShareMain)
                return true;

            if (vm?.CurrentShareState == ShareState.SendLinkInEmail)
                return true;

            return false;
        }

        public void CloseTheDialog()
        {
            HostWindow.ReportBlockingDialogResultAndClose(ModalDialogResult.Exit);
            // Unlike Close, this path always passes false to Closed subscribers.
            Closed?.Invoke( false );
        }

        public int IsTopAligned()
        {
            return 20;
        }

        public event Action<bool> Closed;

        private void WinX_Click(object sender, RoutedEventArgs e)
        {
            Close(false);
        }

        /// <summary>
        /// Escape takes the same route as the X button.
        /// </summary>
        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
            if( e.Key == Key.Escape )
            {
                Close(false);
            }
        }
    }
}
