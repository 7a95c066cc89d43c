using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The pending items of the user: tresors the user is invited to, invitations the user sent that are not accepted yet,
    /// and the pending invitations of the user's business (for its admins).
    /// </summary>
    public class PendingViewModel : ViewModelBase
    {
        public ICommand InvitationCommand { get; set; }

        public ICommand ShareATresorCommand { get; set; }

        public ICommand RemovePendingMemberCommand { get; set; }

        private ObservableCollection<ViewModelBase> pendingItems = new ObservableCollection<ViewModelBase>();
        public ObservableCollection<ViewModelBase> PendingItems
        {
            get { return this.pendingItems; }
            set { if (!ReferenceEquals(this.pendingItems, value)) { this.pendingItems = value; NotifyPropertyChanged("PendingItems"); } }
        }

        private ViewModelBase selectedPendingItem;
        public ViewModelBase SelectedPendingItem
        {
            get { return this.selectedPendingItem; }
            set { if (!ReferenceEquals(this.selectedPendingItem, value)) { this.selectedPendingItem = value; NotifyPropertyChanged("SelectedPendingItem"); } }
        }

        private bool isLoading;
        public bool IsLoading
        {
            get { return this.isLoading; }
            set { if (this.isLoading != value) { this.isLoading = value; NotifyPropertyChanged("IsLoading"); } }
        }

        private bool isDomainAdmin;
        public bool IsDomainAdmin
        {
            get { return this.isDomainAdmin; }
            set { if (this.isDomainAdmin != value) { this.isDomainAdmin = value; NotifyPropertyChanged("IsDomainAdmin"); } }
        }

        private int actualDomainMemberCount;
        public int ActualDomainMemberCount
        {
            get { return this.actualDomainMemberCount; }
            set { if (this.actualDomainMemberCount != value) { this.actualDomainMemberCount = value; NotifyPropertyChanged("ActualDomainMemberCount"); } }
        }

        private int maximumDomainMemberCount;
        public int MaximumDomainMemberCount
        {
            get { return this.maximumDomainMemberCount; }
            set { if (this.maximumDomainMemberCount != value) { this.maximumDomainMemberCount = value; NotifyPropertyChanged("MaximumDomainMemberCount"); } }
        }

        private int pendingTresorCount;
        public int PendingTresorCount
        {
            get { return this.pendingTresorCount; }
            set { if (this.pendingTresorCount != value) { this.pendingTresorCount = value; NotifyPropertyChanged("PendingTresorCount"); } }
        }

        private int pendingMemberCount;
        public int PendingMemberCount
        {
            get { return this.pendingMemberCount; }
            set { if (this.pendingMemberCount != value) { this.pendingMemberCount = value; NotifyPropertyChanged("PendingMemberCount"); } }
        }

        private int pendingBusinessMemberCount;
        public int PendingBusinessMemberCount
        {
            get { return this.pendingBusinessMemberCount; }
            set { if (this.pendingBusinessMemberCount != value) { this.pendingBusinessMemberCount = value; NotifyPropertyChanged("PendingBusinessMemberCount"); } }
        }


        /// <summary>There is nothing pending.</summary>
        public bool IsEmpty { get { return PendingItems.Count == 0; } }

        /// <summary>Counts the items of each kind again.</summary>
        public void RefreshCounters()
        {
            PendingTresorCount = PendingItems.OfType<PendingTresorViewModel>().Count();
            PendingMemberCount = PendingItems.OfType<PendingMemberViewModel>().Count();
            PendingBusinessMemberCount = PendingItems.OfType<PendingBusinessMemberViewModel>().Count();
            NotifyPropertyChanged("IsEmpty");
        }

        public void Clear()
        {
            SelectedPendingItem = null;
            PendingItems.Clear();
            RefreshCounters();
        }
    }
}
