using System;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// What the tray tells about the program's state (SystrayModel.SystrayNotVM): the status line under the tooltip.
    /// </summary>
    public class SystrayNotificationViewModel : ViewModelBase
    {
        private string statusMessage = "";

        public string StatusMessage
        {
            get { return statusMessage; }
            set
            {
                if (string.Equals(statusMessage, value, StringComparison.Ordinal))
                    return;
                statusMessage = value;
                NotifyPropertyChanged("StatusMessage");
            }
        }
    }
}
