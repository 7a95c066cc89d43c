using System;
using System.IO;
using System.Windows.Input;
using WinGuiV4.GuiModel;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The create-tresor dialog (NewNewTresorDialog): a synced tresor of a chosen folder, a tresor that is not synced
    /// (only a name), or a tresor of a folder given beforehand (locked, e.g. from the Explorer menu). NewNewTresorModel
    /// sets CreateTresorCommand and CloseDialog.
    /// </summary>
    public class NewNewTresorViewModel : ViewModelBase
    {
        private readonly Func<string, string, FolderTresorStates> isMountedPath;
        private readonly string defaultPath;

        public NewNewTresorViewModel(bool isRmsUser, bool isRmsSubscription, bool isRmsSettingOn, Func<string, string, FolderTresorStates> isMountedPath,
            string defaultPath, bool canSync, bool canSharePublic)
        {
            this.isMountedPath = isMountedPath;
            this.defaultPath = defaultPath;
            IsDrmAvailable = isRmsUser && isRmsSubscription;
            IsDrmTurnedOnForThisTresor = IsDrmAvailable && isRmsSettingOn;
            CanShare = canSharePublic;
            IsBrowsable = canSync;
            IsTresorNameModify = !canSync;
            IsModeChangeAvailable = canSync;

            ChooseSyncedModeCommand = new DelegateCommand(o =>
            {
                IsBrowsable = true;
                IsTresorNameModify = false;
            });
            ChooseNonSyncedModeCommand = new DelegateCommand(o =>
            {
                IsTresorNameModify = true;
                IsBrowsable = false;
            });
            BrowseCommand = new DelegateCommand(o =>
            {
                if (!IsBrowsable)
                    return;
                var chosen = CommonUtils.ChooseFolderPath(string.IsNullOrEmpty(FolderPath) ? this.defaultPath : FolderPath);
                if (!string.IsNullOrEmpty(chosen))
                    FolderPath = chosen;
            });
        }

        public ICommand CreateTresorCommand { get; set; }
        public ICommand ChooseSyncedModeCommand { get; private set; }
        public ICommand ChooseNonSyncedModeCommand { get; private set; }
        public ICommand BrowseCommand { get; private set; }

        /// <summary>Closes the dialog (true: the tresor was created).</summary>
        public Action<bool> CloseDialog { get; set; }

        public bool IsDrmAvailable { get; private set; }
        public bool CanShare { get; private set; }

        private bool isDrmTurnedOnForThisTresor;
        public bool IsDrmTurnedOnForThisTresor
        {
            get { return isDrmTurnedOnForThisTresor; }
            set
            {
                if (isDrmTurnedOnForThisTresor == value)
                    return;
                isDrmTurnedOnForThisTresor = value;
                NotifyPropertyChanged("IsDrmTurnedOnForThisTresor");
            }
        }

        private bool isBrowsable;
        /// <summary>Synced mode: the tresor is made of the chosen folder.</summary>
        public bool IsBrowsable
        {
            get { return isBrowsable; }
            set
            {
                if (isBrowsable == value)
                    return;
                isBrowsable = value;
                NotifyPropertyChanged("IsBrowsable");
                NotifyPropertyChanged("IsTresorCreationEnabled");
            }
        }

        private bool isTresorNameModify;
        /// <summary>Not synced mode: the tresor only gets a name.</summary>
        public bool IsTresorNameModify
        {
            get { return isTresorNameModify; }
            set
            {
                if (isTresorNameModify == value)
                    return;
                isTresorNameModify = value;
                NotifyPropertyChanged("IsTresorNameModify");
                NotifyPropertyChanged("IsTresorCreationEnabled");
            }
        }

        private bool isFolderPathLocked;
        /// <summary>The folder was given beforehand and cannot be changed.</summary>
        public bool IsFolderPathLocked
        {
            get { return isFolderPathLocked; }
            set
            {
                if (isFolderPathLocked == value)
                    return;
                isFolderPathLocked = value;
                NotifyPropertyChanged("IsFolderPathLocked");
                NotifyPropertyChanged("IsTresorCreationEnabled");
            }
        }

        private bool isModeChangeAvailable;
        public bool IsModeChangeAvailable
        {
            get { return isModeChangeAvailable; }
            set
            {
                if (isModeChangeAvailable == value)
                    return;
                isModeChangeAvailable = value;
                NotifyPropertyChanged("IsModeChangeAvailable");
            }
        }

        private string folderPath;
        public string FolderPath
        {
            get { return folderPath; }
            set
            {
                if (string.Equals(folderPath, value, StringComparison.Ordinal))
                    return;
                folderPath = value;
                FolderErrorText = string.IsNullOrEmpty(value) ? null : GetFolderErrorText(value, isMountedPath);
                if (!IsTresorNameModify && !string.IsNullOrEmpty(value))
                    TresorName = Path.GetFileName(value.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                NotifyPropertyChanged("FolderPath");
                NotifyPropertyChanged("IsTresorCreationEnabled");
            }
        }

        private string initialFolderPath;
        public string InitialFolderPath
        {
            get { return initialFolderPath; }
            set
            {
                if (string.Equals(initialFolderPath, value, StringComparison.Ordinal))
                    return;
                initialFolderPath = value;
                NotifyPropertyChanged("InitialFolderPath");
            }
        }

        private string tresorName;
        public string TresorName
        {
            get { return tresorName; }
            set
            {
                if (string.Equals(tresorName, value, StringComparison.Ordinal))
                    return;
                tresorName = value;
                TresorNameErrorText = GetTresorNameErrorText(value);
                NotifyPropertyChanged("TresorName");
                NotifyPropertyChanged("IsTresorCreationEnabled");
            }
        }

        private string folderErrorText;
        public string FolderErrorText
        {
            get { return folderErrorText; }
            private set
            {
                folderErrorText = value;
                NotifyPropertyChanged("FolderErrorText");
            }
        }

        private string tresorNameErrorText;
        public string TresorNameErrorText
        {
            get { return tresorNameErrorText; }
            private set
            {
                tresorNameErrorText = value;
                NotifyPropertyChanged("TresorNameErrorText");
            }
        }

        /// <summary>Whether the chosen mode has what it needs: a valid folder, or a valid name.</summary>
        public bool IsTresorCreationEnabled
        {
            get
            {
                if (IsBrowsable || IsFolderPathLocked)
                    return !string.IsNullOrEmpty(IsBrowsable ? FolderPath : InitialFolderPath) && string.IsNullOrEmpty(FolderErrorText);
                if (IsTresorNameModify)
                    return !string.IsNullOrEmpty(TresorName) && string.IsNullOrEmpty(TresorNameErrorText);
                return false;
            }
        }

        private bool creatingTresor;
        public bool CreatingTresor
        {
            get { return creatingTresor; }
            set
            {
                if (creatingTresor == value)
                    return;
                creatingTresor = value;
                NotifyPropertyChanged("CreatingTresor");
            }
        }

        private bool creatingAndSharingTresor;
        public bool CreatingAndSharingTresor
        {
            get { return creatingAndSharingTresor; }
            set
            {
                if (creatingAndSharingTresor == value)
                    return;
                creatingAndSharingTresor = value;
                NotifyPropertyChanged("CreatingAndSharingTresor");
            }
        }

        /// <summary>Why a tresor cannot be made of the folder at this path, or null if it can.</summary>
        internal static string GetFolderErrorText(string path, Func<string, string, FolderTresorStates> isMountedPath)
        {
            if (string.IsNullOrWhiteSpace(path))
                return Resources.NewTresor_PathIsInvalid;
            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                return Resources.NewTresor_PathcontainsInvalidChars;
            string fullPath;
            try
            {
                if (!Path.IsPathRooted(path))
                    return Resources.NewTresor_IllegalPathError;
                fullPath = Path.GetFullPath(path);
            }
            catch (PathTooLongException)
            {
                return Resources.NewTresor_PathTooLong;
            }
            catch (Exception)
            {
                return Resources.NewTresor_IllegalPathError;
            }
            if (!CommonUtils.IsNetworkPath(fullPath) && !Directory.Exists(Path.GetPathRoot(fullPath)))
                return Resources.NewTresor_PathDriveDoesNotExist;
            return isMountedPath == null ? null : GetFolderStateText(isMountedPath(fullPath, Path.GetFileName(fullPath.TrimEnd(Path.DirectorySeparatorChar))));
        }

        /// <summary>The message of a folder state that keeps a tresor from being made there, or null.</summary>
        internal static string GetFolderStateText(FolderTresorStates state)
        {
            switch (state)
            {
                case FolderTresorStates.ExistingTresor:
                    return Resources.NewTresor_AlreadyTresor;
                case FolderTresorStates.ParentIsTresor:
                    return Resources.NewTresor_ChildOfTresor;
                case FolderTresorStates.ChildIsTresor:
                    return Resources.NewTresor_ParentOfTresor;
                case FolderTresorStates.InaccessiblePath:
                    return Resources.NewTresor_PathIsInvalid;
                case FolderTresorStates.NetworkPath:
                    return Resources.NewTresor_PathIsNetworkPath;
                case FolderTresorStates.ZenlavoDrivePath:
                    return Resources.NewTresor_TryingToMountZenlavoDriveFolders;
            }
            return null;
        }

        /// <summary>Why the name cannot be a tresor's name (it names the tresor's folder too), or null; an empty name is told on creating.</summary>
        internal static string GetTresorNameErrorText(string name)
        {
            if (!string.IsNullOrEmpty(name) && name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return Resources.NewTresor_PathcontainsInvalidChars;
            return null;
        }
    }
}
