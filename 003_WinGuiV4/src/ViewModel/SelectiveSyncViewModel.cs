using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using WinGuiV4.GuiModel;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using WinGuiV4.Windows;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The selective sync dialog of a tresor (SelectiveSyncConfigWindow): sync all, sync only the checked folders of the
    /// tree, or sync nothing (optionally deleting the local files). A tresor that is not synced yet also needs a folder.
    /// SelectiveSyncModel fills the tree and sets ExpandItemCommand.
    /// </summary>
    public class SelectiveSyncViewModel : ViewModelBase
    {
        private readonly Action selectionChanged;
        private readonly Func<string, FolderTresorStates> checkFolderPath;

        public SelectiveSyncViewModel(string tresorName, bool hasConfig, Action selectionChanged, Func<string, FolderTresorStates> checkFolderPath)
        {
            TresorName = tresorName;
            HasConfig = hasConfig;
            this.selectionChanged = selectionChanged;
            this.checkFolderPath = checkFolderPath;
            Items = new ObservableCollection<SelectiveSyncItemViewModel>();
            BrowseCommand = new DelegateCommand(o =>
            {
                if (!IsBrowseEnabled)
                    return;
                var chosen = CommonUtils.ChooseFolderPath(FolderPath ?? ContextEnvironment.DefaultTresorPath);
                if (string.IsNullOrEmpty(chosen))
                    return;
                FolderPath = chosen;
                FolderBrowseDone = true;
            });
        }

        public string TresorName { get; private set; }

        /// <summary>The folders of the tresor's root.</summary>
        public ObservableCollection<SelectiveSyncItemViewModel> Items { get; private set; }

        public ICommand ExpandItemCommand { get; set; }
        public ICommand BrowseCommand { get; private set; }

        /// <summary>The tresor had a selective sync set-up before.</summary>
        public bool HasConfig { get; set; }

        private bool initializing;
        /// <summary>The tree is being filled from the tresor's set-up.</summary>
        public bool Initializing
        {
            get { return initializing; }
            set
            {
                if (initializing == value)
                    return;
                initializing = value;
                NotifyPropertyChanged("Initializing");
            }
        }

        private bool isBrowseEnabled;
        /// <summary>The tresor is not synced: its folder can be chosen.</summary>
        public bool IsBrowseEnabled
        {
            get { return isBrowseEnabled; }
            set
            {
                if (isBrowseEnabled == value)
                    return;
                isBrowseEnabled = value;
                NotifyPropertyChanged("IsBrowseEnabled");
            }
        }

        /// <summary>The tresor's folder is known (it syncs already, or the user chose one).</summary>
        public bool FolderBrowseDone { get; set; }

        private string folderPath;
        public string FolderPath
        {
            get { return folderPath; }
            set
            {
                if (string.Equals(folderPath, value, StringComparison.Ordinal))
                    return;
                folderPath = value;
                NotifyPropertyChanged("FolderPath");
            }
        }

        private bool syncAllSelected;
        public bool SyncAllSelected
        {
            get { return syncAllSelected; }
            set
            {
                if (syncAllSelected == value)
                    return;
                syncAllSelected = value;
                NotifyPropertyChanged("SyncAllSelected");
            }
        }

        private bool selectiveSyncSelected;
        public bool SelectiveSyncSelected
        {
            get { return selectiveSyncSelected; }
            set
            {
                if (selectiveSyncSelected == value)
                    return;
                selectiveSyncSelected = value;
                NotifyPropertyChanged("SelectiveSyncSelected");
            }
        }

        private bool syncNoneSelected;
        public bool SyncNoneSelected
        {
            get { return syncNoneSelected; }
            set
            {
                if (syncNoneSelected == value)
                    return;
                syncNoneSelected = value;
                NotifyPropertyChanged("SyncNoneSelected");
            }
        }

        private bool alsoDeleteLocal;
        /// <summary>With sync off: delete the local files too.</summary>
        public bool AlsoDeleteLocal
        {
            get { return alsoDeleteLocal; }
            set
            {
                if (alsoDeleteLocal == value)
                    return;
                alsoDeleteLocal = value;
                NotifyPropertyChanged("AlsoDeleteLocal");
            }
        }

        public void UpdateSelectiveSyncMode(SelectiveSyncMode mode)
        {
            SyncAllSelected = mode == SelectiveSyncMode.SyncAll;
            SelectiveSyncSelected = mode == SelectiveSyncMode.SelectiveSync;
            SyncNoneSelected = mode == SelectiveSyncMode.SyncNone;
            if (SyncAllSelected)
            {
                foreach (var item in Items)
                    item.IsChecked = true;
            }
        }

        /// <summary>Called by the tree when a folder was checked or unchecked.</summary>
        internal void OnSelectionChanged()
        {
            if (selectionChanged != null)
                selectionChanged();
        }

        /// <summary>Selective sync with no folder checked.</summary>
        public bool NothingSelected()
        {
            return SelectiveSyncSelected && Items.All(i => i.IsChecked == false);
        }

        /// <summary>Whether the dialog may close with OK: a tresor that is not synced yet needs a usable folder.</summary>
        public async Task<bool> ValidatePath()
        {
            if (SyncNoneSelected || !IsBrowseEnabled)
                return true;
            var message = GetFolderPathErrorText(FolderPath, checkFolderPath);
            if (message == null)
                return true;
            await MessageBoxShows.ShowUnknownErrorDialogAsync(message, Resources.MessageBox_OK, MessageBoxIconTypes.Error, false, "");
            return false;
        }

        /// <summary>Why the tresor cannot sync into this folder, or null if it can.</summary>
        internal static string GetFolderPathErrorText(string folderPath, Func<string, FolderTresorStates> checkFolderPath)
        {
            if (string.IsNullOrWhiteSpace(folderPath))
                return Resources.NewTresor_PathIsInvalid;
            var state = checkFolderPath == null ? FolderTresorStates.Correct : checkFolderPath(folderPath);
            return NewNewTresorViewModel.GetFolderStateText(state);
        }
    }
}
