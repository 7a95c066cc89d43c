using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WinGuiV4.Controls;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using System.ServiceProcess;
using System.ServiceModel;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Documents;
using System.Windows.Interop;


namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for NpsWindow.xaml
    /// </summary>

    public partial class NpsWindow : UserControl, IDialogUserControl
    {
        public event Action<bool> Closed;

        public NpsWindow()
        {
            InitializeComponent();
            Loaded += NpsWindow_Loaded;
        }

        private bool iClose = false;

        #region Blocking dialog implementation

        void NpsWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as NpsViewModel;
            if (vm != null)
            {
                vm.Close = new Action<ModalDialogResult>(close);
            }
        }

        void close(ModalDialogResult r)
        {
            iClose = true;
            HostWindow.ReportBlockingDialogResultAndClose(r);
        }

        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        ///     Gets or sets the host window object. The property is set internally when the dialog is being opened by a non-blocking
        ///     DialogHost.
        /// </summary>
        public IDialogHostWindow HostWindow { get; set; }

        /// <summary>
        ///     Called by the controlling DialogHost when the dialog wants to close.
        /// </summary>
        /// <param name="blocking">A bool indicating whether the wanted close is blocking or non blocking.</param>
        public void Close(bool blocking)
        {
            HostWindow.CloseWithoutReportingNonblockingDialogResult();
            if (Closed != null) Closed(true);
        }

        /// <summary>
        ///     Gets whether or not the dialog can be closed by the controlling DialogHost.
        /// </summary>
        public bool CanClose()
        {
            return false;
        }

        #endregion Blocking dialog implementation

        public int IsTopAligned()
        {
            return -1;
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is TextBox)
            {
                int length = (sender as TextBox).Text.Length;
                remainingChars.Text = (700 - length).ToString(CultureInfo.InvariantCulture);
                if (length == 700)
                {
                    remainingChars.Background = (SolidColorBrush)Application.Current.Resources["ZenlavoRed"] ?? Brushes.Red;
                    remainingChars.FontWeight = FontWeights.Bold;
                    remainingChars.Foreground = Brushes.White;
                }
                else
                {
                    remainingChars.Background = Brushes.Transparent;
                    remainingChars.FontWeight = FontWeights.Normal;
                    remainingChars.Foreground = (SolidColorBrush)Application.Current.Resources["ZenlavoDarkGray"] ?? Brushes.Gray;
                }
            }
        }

    }
}
