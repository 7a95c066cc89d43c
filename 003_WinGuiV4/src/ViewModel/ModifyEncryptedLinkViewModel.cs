using System;
using System.Windows.Input;
using WinGuiV4.GuiModel;
using WinGuiV4.Properties;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Changing an encrypted link: its expiration (at most ExpireDaysLimit days) and the number of downloads left.
    /// </summary>
    public class ModifyEncryptedLinkViewModel : ViewModelBase
    {
        /// <summary>Closes the dialog with its answer (set by ModifyEncryptedLinkWindow).</summary>
        public Action<bool> CloseDialog { get; set; }

        /// <summary>Puts the values into the number boxes (set by the caller to ModifyEncryptedLinkWindow.ForceUpdate).</summary>
        public Action ForceUpdate { get; set; }

        private string header;
        public string Header
        {
            get { return this.header; }
            set { if (!string.Equals(this.header, value, StringComparison.Ordinal)) { this.header = value; NotifyPropertyChanged("Header"); } }
        }

        private bool hasExpirationDate;
        public bool HasExpirationDate
        {
            get { return this.hasExpirationDate; }
            set { if (this.hasExpirationDate != value) { this.hasExpirationDate = value; NotifyPropertyChanged("HasExpirationDate"); } }
        }

        private string expireDays;
        public string ExpireDays
        {
            get { return this.expireDays; }
            set { if (!string.Equals(this.expireDays, value, StringComparison.Ordinal)) { this.expireDays = value; NotifyPropertyChanged("ExpireDays"); } }
        }

        private int expireDaysLimit = int.MaxValue;
        public int ExpireDaysLimit
        {
            get { return this.expireDaysLimit; }
            set { if (this.expireDaysLimit != value) { this.expireDaysLimit = value; NotifyPropertyChanged("ExpireDaysLimit"); } }
        }

        private int expireDaysDefault = 1;
        public int ExpireDaysDefault
        {
            get { return this.expireDaysDefault; }
            set { if (this.expireDaysDefault != value) { this.expireDaysDefault = value; NotifyPropertyChanged("ExpireDaysDefault"); } }
        }

        private DateTime expirationDate;
        public DateTime ExpirationDate
        {
            get { return this.expirationDate; }
            set { if (this.expirationDate != value) { this.expirationDate = value; NotifyPropertyChanged("ExpirationDate"); } }
        }

        private string downloadCount;
        public string DownloadCount
        {
            get { return this.downloadCount; }
            set { if (!string.Equals(this.downloadCount, value, StringComparison.Ordinal)) { this.downloadCount = value; NotifyPropertyChanged("DownloadCount"); } }
        }

        private int downloadCountDefault = 1;
        public int DownloadCountDefault
        {
            get { return this.downloadCountDefault; }
            set { if (this.downloadCountDefault != value) { this.downloadCountDefault = value; NotifyPropertyChanged("DownloadCountDefault"); } }
        }

        private string limitHint;
        public string LimitHint
        {
            get { return this.limitHint; }
            set { if (!string.Equals(this.limitHint, value, StringComparison.Ordinal)) { this.limitHint = value; NotifyPropertyChanged("LimitHint"); } }
        }


        public ICommand OkCommand { get; private set; }
        public ICommand ExpireMaximumHitCommand { get; private set; }
        public ICommand ExpireMinimumHitCommand { get; private set; }
        public ICommand DownloadMaximumHitCommand { get; private set; }
        public ICommand DownloadMinimumHitCommand { get; private set; }

        public ModifyEncryptedLinkViewModel(string header)
        {
            Header = header;
            OkCommand = new DelegateCommand(arg => CloseDialog?.Invoke(true));
            ExpireMaximumHitCommand = new DelegateCommand(arg => LimitHint = Resources.ELC_ExpiryLimitReached_Business);
            DownloadMaximumHitCommand = new DelegateCommand(arg => LimitHint = Resources.ELC_DownloadLimitReached_Business);
            ExpireMinimumHitCommand = new DelegateCommand(arg => LimitHint = null);
            DownloadMinimumHitCommand = new DelegateCommand(arg => LimitHint = null);
        }

        /// <summary>Takes the link's downloads left and expiration date as the values and as the defaults of the boxes.</summary>
        public void SetDownloadExpire(ulong downloadsLeft, DateTime expiration)
        {
            DownloadCountDefault = (int)Math.Min(int.MaxValue, downloadsLeft);
            DownloadCount = DownloadCountDefault.ToString();
            ExpirationDate = expiration;
            ExpireDaysDefault = Math.Max(1, (int)(expiration.ToUniversalTime() - DateTime.UtcNow).TotalDays);
            ForceUpdate?.Invoke();
        }

        /// <summary>The days until the link expires: the entered number within 1 and ExpireDaysLimit, else the default.</summary>
        public int GetExpireDays()
        {
            int days;
            if (!int.TryParse(ExpireDays, out days))
                days = ExpireDaysDefault;
            return Math.Max(1, Math.Min(days, Math.Max(1, ExpireDaysLimit)));
        }

        /// <summary>The downloads allowed: the entered number (at least 1), else the default.</summary>
        public int GetDownloadCount()
        {
            int count;
            if (!int.TryParse(DownloadCount, out count))
                count = DownloadCountDefault;
            return Math.Max(1, count);
        }
    }
}
