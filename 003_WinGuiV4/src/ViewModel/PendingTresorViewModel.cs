using System;
using DotNetApiInterface;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A tresor the user is invited to, in the pending list.
    /// </summary>
    public class PendingTresorViewModel : ViewModelBase
    {
        public PendingViewModel Host { get; private set; }

        private string tresorName;
        public string TresorName
        {
            get { return this.tresorName; }
            set { if (!string.Equals(this.tresorName, value, StringComparison.Ordinal)) { this.tresorName = value; NotifyPropertyChanged("TresorName"); } }
        }

        private IRuntimeId tresorId;
        public IRuntimeId TresorId
        {
            get { return this.tresorId; }
            set { if (!ReferenceEquals(this.tresorId, value)) { this.tresorId = value; NotifyPropertyChanged("TresorId"); } }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get { return this.isSelected; }
            set { if (this.isSelected != value) { this.isSelected = value; NotifyPropertyChanged("IsSelected"); } }
        }


        public PendingTresorViewModel(string tresorName, IRuntimeId tresorId, PendingViewModel host)
        {
            TresorName = tresorName;
            TresorId = tresorId;
            Host = host;
        }
    }
}
