using System;
using System.Windows.Input;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The main window: the tresor list, the sync state of the user and the content shown beside the list.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        public MainWindowViewModel()
        {
            TresorsVM = new TresorsViewModel(this);
            OverallSyncInfo = new OverallSyncInfoViewModel();
        }

        public TresorsViewModel TresorsVM { get; private set; }

        public OverallSyncInfoViewModel OverallSyncInfo { get; private set; }

        /// <summary>A file or folder dropped on the window (or sent from Explorer): MainModel wires it.</summary>
        public ICommand DropFile { get; set; }

        private bool adhocSyncInProgress;
        public bool AdhocSyncInProgress
        {
            get { return adhocSyncInProgress; }
            set
            {
                if (Equals(adhocSyncInProgress, value))
                    return;
                adhocSyncInProgress = value;
                NotifyPropertyChanged("AdhocSyncInProgress");
            }
        }

        private bool allTresorsSelected = true;
        public bool AllTresorsSelected
        {
            get { return allTresorsSelected; }
            set
            {
                if (Equals(allTresorsSelected, value))
                    return;
                allTresorsSelected = value;
                NotifyPropertyChanged("AllTresorsSelected");
            }
        }

        private int currentlySyncingFileCount;
        public int CurrentlySyncingFileCount
        {
            get { return currentlySyncingFileCount; }
            set
            {
                if (Equals(currentlySyncingFileCount, value))
                    return;
                currentlySyncingFileCount = value;
                NotifyPropertyChanged("CurrentlySyncingFileCount");
            }
        }

        private bool godMode;
        public bool GodMode
        {
            get { return godMode; }
            set
            {
                if (Equals(godMode, value))
                    return;
                godMode = value;
                NotifyPropertyChanged("GodMode");
            }
        }

        private bool isSyncEnabled = true;
        public bool IsSyncEnabled
        {
            get { return isSyncEnabled; }
            set
            {
                if (Equals(isSyncEnabled, value))
                    return;
                isSyncEnabled = value;
                NotifyPropertyChanged("IsSyncEnabled");
            }
        }

        private bool isTresorNeverSelected = true;
        public bool IsTresorNeverSelected
        {
            get { return isTresorNeverSelected; }
            set
            {
                if (Equals(isTresorNeverSelected, value))
                    return;
                isTresorNeverSelected = value;
                NotifyPropertyChanged("IsTresorNeverSelected");
            }
        }

        private bool settingsSelected;
        public bool SettingsSelected
        {
            get { return settingsSelected; }
            set
            {
                if (Equals(settingsSelected, value))
                    return;
                settingsSelected = value;
                NotifyPropertyChanged("SettingsSelected");
            }
        }

        private string statusBarText;
        public string StatusBarText
        {
            get { return statusBarText; }
            set
            {
                if (Equals(statusBarText, value))
                    return;
                statusBarText = value;
                NotifyPropertyChanged("StatusBarText");
            }
        }

        private bool syncInProgress;
        public bool SyncInProgress
        {
            get { return syncInProgress; }
            set
            {
                if (Equals(syncInProgress, value))
                    return;
                syncInProgress = value;
                NotifyPropertyChanged("SyncInProgress");
            }
        }

        private bool syncPending;
        public bool SyncPending
        {
            get { return syncPending; }
            set
            {
                if (Equals(syncPending, value))
                    return;
                syncPending = value;
                NotifyPropertyChanged("SyncPending");
            }
        }

        private bool recentsSelected;
        public bool RecentsSelected
        {
            get { return recentsSelected; }
            set
            {
                if (Equals(recentsSelected, value))
                    return;
                recentsSelected = value;
                NotifyPropertyChanged("RecentsSelected");
            }
        }

        private bool contactsSelected;
        public bool ContactsSelected
        {
            get { return contactsSelected; }
            set
            {
                if (Equals(contactsSelected, value))
                    return;
                contactsSelected = value;
                NotifyPropertyChanged("ContactsSelected");
            }
        }

        private bool encryptedLinksSelected;
        public bool EncryptedLinksSelected
        {
            get { return encryptedLinksSelected; }
            set
            {
                if (Equals(encryptedLinksSelected, value))
                    return;
                encryptedLinksSelected = value;
                NotifyPropertyChanged("EncryptedLinksSelected");
            }
        }

        private bool pendingSelected;
        public bool PendingSelected
        {
            get { return pendingSelected; }
            set
            {
                if (Equals(pendingSelected, value))
                    return;
                pendingSelected = value;
                NotifyPropertyChanged("PendingSelected");
            }
        }

        /// <summary>The number of pending items (UserSpecificObjects.PendingCountChanged), shown on the pending toggle.</summary>
        private int pendingCount;
        public int PendingCount
        {
            get { return pendingCount; }
            set
            {
                if (Equals(pendingCount, value))
                    return;
                pendingCount = value;
                NotifyPropertyChanged("PendingCount");
            }
        }
        private object selectedContentOperations;
        public object SelectedContentOperations
        {
            get { return selectedContentOperations; }
            set
            {
                if (Equals(selectedContentOperations, value))
                    return;
                selectedContentOperations = value;
                NotifyPropertyChanged("SelectedContentOperations");
            }
        }

        private object additionalContent;
        public object AdditionalContent
        {
            get { return additionalContent; }
            set
            {
                if (Equals(additionalContent, value))
                    return;
                additionalContent = value;
                NotifyPropertyChanged("AdditionalContent");
            }
        }
    }
}
