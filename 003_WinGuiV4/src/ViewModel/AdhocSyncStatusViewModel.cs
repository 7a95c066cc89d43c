using System.Collections.ObjectModel;
using System.Linq;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// State of the uploads and downloads of a tresor that the cloud browser started (ad hoc, outside of sync)
    /// </summary>
    public class AdhocSyncStatusViewModel : ViewModelBase
    {
        private bool _uploadPending;
        private bool _downloadPending;
        private int _uploadingFiles;
        private int _uploadingDirectories;
        private int _downloadingFiles;
        private int _downloadingDirectories;
        private int _errorFiles;
        private bool _hasError;
        private string _stateText;
        private ObservableCollection<SyncingFile> _uploadingFileItems = new ObservableCollection<SyncingFile>();
        private ObservableCollection<SyncingFile> _downloadingFileItems = new ObservableCollection<SyncingFile>();

        public int Id { get; private set; }

        public bool UploadPending
        {
            get { return _uploadPending; }
            set { _uploadPending = value; NotifyPropertyChanged("UploadPending"); NotifyPropertyChanged("Uploading"); }
        }

        public bool DownloadPending
        {
            get { return _downloadPending; }
            set { _downloadPending = value; NotifyPropertyChanged("DownloadPending"); NotifyPropertyChanged("Downloading"); }
        }

        public int UploadingFiles
        {
            get { return _uploadingFiles; }
            set { _uploadingFiles = value; NotifyPropertyChanged("UploadingFiles"); NotifyPropertyChanged("Uploading"); }
        }

        public int UploadingDirectories
        {
            get { return _uploadingDirectories; }
            set { _uploadingDirectories = value; NotifyPropertyChanged("UploadingDirectories"); NotifyPropertyChanged("Uploading"); }
        }

        public int DownloadingFiles
        {
            get { return _downloadingFiles; }
            set { _downloadingFiles = value; NotifyPropertyChanged("DownloadingFiles"); NotifyPropertyChanged("Downloading"); }
        }

        public int DownloadingDirectories
        {
            get { return _downloadingDirectories; }
            set { _downloadingDirectories = value; NotifyPropertyChanged("DownloadingDirectories"); NotifyPropertyChanged("Downloading"); }
        }

        public ObservableCollection<SyncingFile> UploadingFileItems
        {
            get { return _uploadingFileItems; }
            set { _uploadingFileItems = value; NotifyPropertyChanged("UploadingFileItems"); }
        }

        public ObservableCollection<SyncingFile> DownloadingFileItems
        {
            get { return _downloadingFileItems; }
            set { _downloadingFileItems = value; NotifyPropertyChanged("DownloadingFileItems"); }
        }

        public int ErrorFiles
        {
            get { return _errorFiles; }
            set { _errorFiles = value; NotifyPropertyChanged("ErrorFiles"); }
        }

        public bool HasError
        {
            get { return _hasError; }
            set { _hasError = value; NotifyPropertyChanged("HasError"); }
        }

        public string StateText
        {
            get { return _stateText; }
            set { _stateText = value; NotifyPropertyChanged("StateText"); }
        }

        public bool Uploading { get { return UploadPending || UploadingFiles > 0 || UploadingDirectories > 0; } }
        public bool Downloading { get { return DownloadPending || DownloadingFiles > 0 || DownloadingDirectories > 0; } }

        public AdhocSyncStatusViewModel(int id)
        {
            Id = id;
        }

        public void AddOrUpdateUploadingFile(string relPath, double progress)
        {
            addOrUpdate(UploadingFileItems, relPath, progress);
        }

        public void AddOrUpdateDownloadingFile(string relPath, double progress)
        {
            addOrUpdate(DownloadingFileItems, relPath, progress);
        }

        private static void addOrUpdate(ObservableCollection<SyncingFile> items, string relPath, double progress)
        {
            var existing = items.FirstOrDefault(x => x.RelPath == relPath);
            var updated = new SyncingFile(relPath, progress);
            if (existing == null)
                items.Add(updated);
            else
                items[items.IndexOf(existing)] = updated;
        }

        /// <summary>
        /// Nothing is uploading or downloading any more
        /// </summary>
        public void ResetToDefault()
        {
            UploadPending = false;
            DownloadPending = false;
            UploadingFiles = 0;
            UploadingDirectories = 0;
            DownloadingFiles = 0;
            DownloadingDirectories = 0;
            UploadingFileItems = new ObservableCollection<SyncingFile>();
            DownloadingFileItems = new ObservableCollection<SyncingFile>();
            StateText = null;
        }
    }
}
