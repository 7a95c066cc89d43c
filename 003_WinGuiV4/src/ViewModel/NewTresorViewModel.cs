using System;
using System.IO;
using System.Windows.Input;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The older create-tresor dialog (NewTresorDialog): a folder, the tresor's name (the folder's name until the user
    /// types one) and invitations. Its opener sets CreateTresorCommand and InsertInviteCommand; the folder and name rules
    /// are those of NewNewTresorViewModel.
    /// </summary>
    public class NewTresorViewModel : ViewModelBase
    {
        private readonly Func<string, string, FolderTresorStates> isMountedPath;
        private bool tresorNameTyped;

        public NewTresorViewModel(Func<string, string, FolderTresorStates> isMountedPath)
        {
            this.isMountedPath = isMountedPath;
        }

        public ICommand CreateTresorCommand { get; set; }
        public ICommand InsertInviteCommand { get; set; }

        /// <summary>Closes the dialog (set by the dialog when it is loaded).</summary>
        public Action CloseTheWindow { get; set; }

        /// <summary>The user closed the dialog with Cancel.</summary>
        public bool CancelPressed { get; set; }

        private string folderPath;
        public string FolderPath
        {
            get { return folderPath; }
            private set
            {
                folderPath = value;
                NotifyPropertyChanged("FolderPath");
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

        private string tresorName;
        public string TresorName
        {
            get { return tresorName; }
            set
            {
                if (string.Equals(tresorName, value, StringComparison.Ordinal))
                    return;
                tresorName = value;
                TresorNameErrorText = NewNewTresorViewModel.GetTresorNameErrorText(value);
                NotifyPropertyChanged("TresorName");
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

        /// <summary>The folder box changed: checks the folder and names the tresor after it unless the user typed a name.</summary>
        public void UpdateBasedOnFolder(string folder)
        {
            FolderPath = folder;
            FolderErrorText = string.IsNullOrEmpty(folder) ? null : NewNewTresorViewModel.GetFolderErrorText(folder, isMountedPath);
            if (!tresorNameTyped && !string.IsNullOrEmpty(folder))
                TresorName = Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
        }

        /// <summary>The name box changed.</summary>
        public void UpdateTresorName(string name)
        {
            if (string.Equals(tresorName, name, StringComparison.Ordinal))
                return;
            tresorNameTyped = !string.IsNullOrEmpty(name);
            TresorName = name;
        }
    }
}
