/*
 * Holds the name entered for a new folder, raising a change notification only when the text
 * differs ordinally from the stored value.
 */
namespace WinGuiV4.ViewModel
{
    public class FolderCreatorViewModel : ViewModelBase
    {
        private string _newFolderName;

        public string NewFolderName
        {
            get { return _newFolderName; }
            set
            {
                if (string.Equals(_newFolderName, value, System.StringComparison.Ordinal))
                    return;
                _newFolderName = value;
                NotifyPropertyChanged("NewFolderName");
            }
        }
    }
}
