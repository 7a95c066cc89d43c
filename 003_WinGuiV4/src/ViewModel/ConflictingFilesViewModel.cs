using System.Collections.ObjectModel;
using System.Windows.Input;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The upload conflicts dialog: items that already exist in the target folder, the chosen resolution, then the upload's progress
    /// </summary>
    public class ConflictingFilesViewModel : ViewModelBase
    {
        private int _uploadProgress;
        private bool _isUploadMode;
        private ulong _totalSizeInBytes;

        public ObservableCollection<ConflictingFileViewModel> ConflictingFiles { get; private set; }

        /// <summary>
        /// Notes about files that match folders and folders that match files
        /// </summary>
        public string SpecialText { get; set; }
        public bool IsOnlyFiles { get; set; }
        public bool IsOnlyFolders { get; set; }

        public ConflictResult ChosenConflictResult { get; set; }

        /// <summary>
        /// Chooses a resolution (its parameter is the ConflictResult)
        /// </summary>
        public ICommand ChooseCommand { get; private set; }

        /// <summary>
        /// False while the user chooses how to resolve the conflicts; true while the upload runs
        /// </summary>
        public bool IsUploadMode
        {
            get { return _isUploadMode; }
            set { if (_isUploadMode == value) return; _isUploadMode = value; NotifyPropertyChanged("IsUploadMode"); }
        }

        public ulong TotalSizeInBytes
        {
            get { return _totalSizeInBytes; }
            set { if (_totalSizeInBytes == value) return; _totalSizeInBytes = value; NotifyPropertyChanged("TotalSizeInBytes"); }
        }

        /// <summary>
        /// Percent
        /// </summary>
        public int UploadProgress
        {
            get { return _uploadProgress; }
            set { if (_uploadProgress == value) return; _uploadProgress = value; NotifyPropertyChanged("UploadProgress"); }
        }

        public ConflictingFilesViewModel(int uploadProgress)
        {
            UploadProgress = uploadProgress;
            ConflictingFiles = new ObservableCollection<ConflictingFileViewModel>();
            ChosenConflictResult = ConflictResult.None;
            ChooseCommand = new DelegateCommand(sender =>
            {
                if (sender is ConflictResult)
                    ChosenConflictResult = (ConflictResult)sender;
            });
        }
    }

    /// <summary>
    /// An item to upload that already exists in the target folder
    /// </summary>
    public class ConflictingFileViewModel : ViewModelBase
    {
        public string Name { get; private set; }
        public bool IsDirectory { get; private set; }
        public string FullPath { get; set; }

        public ConflictingFileViewModel(string name, bool isDirectory)
        {
            Name = name;
            IsDirectory = isDirectory;
        }
    }
}
