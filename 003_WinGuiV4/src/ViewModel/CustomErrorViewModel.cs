using System;
using System.Windows.Input;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The error page of the share dialog: a header, a text and one or two buttons.
    /// </summary>
    public class CustomErrorViewModel : ViewModelBase
    {
        private ICommand okCommand;
        public ICommand OkCommand
        {
            get { return this.okCommand; }
            set { if (!ReferenceEquals(this.okCommand, value)) { this.okCommand = value; NotifyPropertyChanged("OkCommand"); } }
        }

        private ICommand cancelCommand;
        public ICommand CancelCommand
        {
            get { return this.cancelCommand; }
            set { if (!ReferenceEquals(this.cancelCommand, value)) { this.cancelCommand = value; NotifyPropertyChanged("CancelCommand"); } }
        }

        private string header;
        public string Header
        {
            get { return this.header; }
            set { if (!string.Equals(this.header, value, StringComparison.Ordinal)) { this.header = value; NotifyPropertyChanged("Header"); } }
        }

        private string longText;
        public string LongText
        {
            get { return this.longText; }
            set { if (!string.Equals(this.longText, value, StringComparison.Ordinal)) { this.longText = value; NotifyPropertyChanged("LongText"); } }
        }

        private bool hasOkButton;
        public bool HasOkButton
        {
            get { return this.hasOkButton; }
            set { if (this.hasOkButton != value) { this.hasOkButton = value; NotifyPropertyChanged("HasOkButton"); } }
        }

        private string okText;
        public string OkText
        {
            get { return this.okText; }
            set { if (!string.Equals(this.okText, value, StringComparison.Ordinal)) { this.okText = value; NotifyPropertyChanged("OkText"); } }
        }

        private string cancelText;
        public string CancelText
        {
            get { return this.cancelText; }
            set { if (!string.Equals(this.cancelText, value, StringComparison.Ordinal)) { this.cancelText = value; NotifyPropertyChanged("CancelText"); } }
        }

    }
}
