using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Viewmodel of the cloud browser of a tresor: the entries of the browsed directory, the selection, the view mode
    /// and the commands that CloudBrowserModel sets.
    /// </summary>
    public class CloudBrowserViewModel : ViewModelBase
    {
        private readonly Action<bool> viewModeListChanged;
        private readonly Action<string> loadThumbnail;

        private FsEntryViewModel _mySelectedItem;
        private List<FsEntryViewModel> _selectedItems = new List<FsEntryViewModel>();
        private FsDirectoryViewModel _actualDirectory;
        private string _actualPath = "";
        private bool _isRoot = true;
        private bool _isIconsView;
        private bool _isListView;
        private bool _isContentLoading;
        private bool _isContentLoadFailed;
        private bool _isMinorContentLoading;
        private bool _isRefreshContentLoading;
        private bool _isSyncedLocally;
        private string _mountPath;
        private bool _hasRmsProblem;
        private bool _fileAttributeDirectory;
        private string _fileVersionsOpenForFile;
        private bool _adHocUploading;
        private SortModes sortMode = SortModes.Name;
        private bool sortIncreasing = true;

        #region commands (set by CloudBrowserModel)
        public ICommand InitDrmCommand { get; set; }
        public ICommand OpenExplorerAndSelectCommand { get; set; }
        public ICommand LoadFileInfoCommand { get; set; }
        public ICommand ShareFolderTrueCommand { get; set; }
        public ICommand OpenFolderLocallyCommand { get; set; }
        public ICommand RemoveDrmProtectionFromFolderCommand { get; set; }
        public ICommand CreateFolderCommand { get; set; }
        public ICommand OpenInExplorerCommand { get; set; }
        public ICommand SyncThisTresorCommand { get; set; }
        public ICommand UploadFilesWithBrowseCommand { get; set; }
        public ICommand UploadDirectoryWithBrowseCommand { get; set; }
        public ICommand UploadFilesAndFoldersCommand { get; set; }
        public ICommand OpenFileCommand { get; set; }
        public ICommand DownloadFilesCommand { get; set; }
        public ICommand CopyTresorFileLinkCommand { get; set; }
        public ICommand CreateEncryptedLinkForFileCommand { get; set; }
        public ICommand GetLinkUrlCommand { get; set; }
        public ICommand EditLinkCommand { get; set; }
        public ICommand RevokeLinkCommand { get; set; }
        public ICommand SeeVersionsForFileCommand { get; set; }
        public ICommand DownloadFolderCommand { get; set; }
        public ICommand DownloadFilesAndFoldersCommand { get; set; }
        public ICommand DeleteFolderCommand { get; set; }
        public ICommand DeleteFilesCommand { get; set; }
        public ICommand DeleteFilesAndFoldersCommand { get; set; }
        public ICommand OpenFolderCommand { get; set; }
        public ICommand BackCommand { get; set; }
        public ICommand OpenRelpathCommand { get; set; }
        public ICommand RefreshCommand { get; set; }
        public ICommand PrepareCopyFilesCommand { get; set; }
        public ICommand PrepareMoveFilesCommand { get; set; }
        public ICommand PasteFilesCommand { get; set; }
        public ICommand MoveFilesCommand { get; set; }
        public ICommand CopyFilesCommand { get; set; }
        public ICommand RenameFileCommand { get; set; }
        public ICommand DropFilesToDirectory { get; set; }
        public ICommand DropOuterFilesToDirectory { get; set; }
        public ICommand RemoveDrmIndividuallyFromFileCommand { get; set; }
        #endregion

        #region commands of its own
        public ICommand ViewIconsCommand { get; private set; }
        public ICommand ViewListCommand { get; private set; }
        public ICommand RemoveErrorCommand { get; private set; }
        #endregion

        #region set by the view
        /// <summary>
        /// Selects the n-th item of the list (and scrolls to it)
        /// </summary>
        public Action<int, bool> SelectAnIndex { get; set; }
        /// <summary>
        /// Selects the saved items again in the list
        /// </summary>
        public Action<List<FsEntryViewModel>> RestoreSelected { get; set; }
        /// <summary>
        /// Detaches the view's events when the model is disposed
        /// </summary>
        public Action DisposeWindow { get; set; }
        #endregion

        public string TresorName { get; private set; }
        public IRuntimeId TresorId { get; private set; }
        public bool IsRmsTresor { get; private set; }
        public TresorPermissionType Permission { get; private set; }
        public bool IsReader { get { return Permission == TresorPermissionType.Reader; } }
        public bool RmsPermissionNotSet { get; private set; }
        public bool IsZenlavoZenlavoUser { get; private set; }

        /// <summary>
        /// Loads the thumbnails of the entries scrolled into view, one after the other
        /// </summary>
        public JobWorker ThumbnailWorker { get; private set; }

        /// <summary>
        /// The entries of the browsed directory, in the order of the sorting mode
        /// </summary>
        public ObservableCollection<FsEntryViewModel> ActualFsEntries { get; private set; }
        public IEnumerable<FsEntryViewModel> ActualFsEntriesView { get { return ActualFsEntries; } }
        public ObservableCollection<FsEntryViewModel> Items { get { return ActualFsEntries; } }

        /// <summary>
        /// Files whose upload or download failed
        /// </summary>
        public ObservableCollection<FileInAdhocError> AdhocErrorFiles { get; private set; }
        public ObservableCollection<FileInAdhocError> Errors { get { return AdhocErrorFiles; } }

        public FsDirectoryViewModel ActualDirectory
        {
            get { return _actualDirectory; }
            set { if (_actualDirectory == value) return; _actualDirectory = value; NotifyPropertyChanged("ActualDirectory"); }
        }

        public string ActualPath
        {
            get { return _actualPath; }
            set { if (_actualPath == value) return; _actualPath = value; NotifyPropertyChanged("ActualPath"); }
        }

        public bool IsRoot
        {
            get { return _isRoot; }
            set { if (_isRoot == value) return; _isRoot = value; NotifyPropertyChanged("IsRoot"); }
        }

        public FsEntryViewModel MySelectedItem
        {
            get { return _mySelectedItem; }
            set { if (_mySelectedItem == value) return; _mySelectedItem = value; NotifyPropertyChanged("MySelectedItem"); }
        }

        public List<FsEntryViewModel> SelectedItems
        {
            get { return _selectedItems; }
            set { _selectedItems = value; NotifyPropertyChanged("SelectedItems"); NotifyPropertyChanged("IsMultiSelectionActive"); }
        }

        public bool IsMultiSelectionActive { get { return SelectedItems != null && SelectedItems.Count > 1; } }

        /// <summary>
        /// True while the list is being rebuilt (the view must not report selection changes)
        /// </summary>
        public bool SelectionShouldNotChange { get; set; }

        public bool IsEditingName { get { return ActualFsEntries.Any(x => x.IsEditingName); } }

        public ListViewMode ViewMode { get; set; }
        /// <summary>
        /// True if a large directory forced the list view
        /// </summary>
        public bool ViewModeOverridden { get; set; }

        public bool IsIconsView
        {
            get { return _isIconsView; }
            set { if (_isIconsView == value) return; _isIconsView = value; NotifyPropertyChanged("IsIconsView"); }
        }

        public bool IsListView
        {
            get { return _isListView; }
            set { if (_isListView == value) return; _isListView = value; NotifyPropertyChanged("IsListView"); }
        }

        public bool CanBeSorted { get; set; }

        public bool IsContentLoading
        {
            get { return _isContentLoading; }
            set { if (_isContentLoading == value) return; _isContentLoading = value; NotifyPropertyChanged("IsContentLoading"); }
        }

        public bool IsContentLoadFailed
        {
            get { return _isContentLoadFailed; }
            set { if (_isContentLoadFailed == value) return; _isContentLoadFailed = value; NotifyPropertyChanged("IsContentLoadFailed"); }
        }

        public bool IsMinorContentLoading
        {
            get { return _isMinorContentLoading; }
            set { if (_isMinorContentLoading == value) return; _isMinorContentLoading = value; NotifyPropertyChanged("IsMinorContentLoading"); }
        }

        public bool IsRefreshContentLoading
        {
            get { return _isRefreshContentLoading; }
            set { if (_isRefreshContentLoading == value) return; _isRefreshContentLoading = value; NotifyPropertyChanged("IsRefreshContentLoading"); }
        }

        public bool IsSyncedLocally
        {
            get { return _isSyncedLocally; }
            set { if (_isSyncedLocally == value) return; _isSyncedLocally = value; NotifyPropertyChanged("IsSyncedLocally"); }
        }

        public string MountPath
        {
            get { return _mountPath; }
            set { if (_mountPath == value) return; _mountPath = value; NotifyPropertyChanged("MountPath"); }
        }

        public bool HasRmsProblem
        {
            get { return _hasRmsProblem; }
            set { if (_hasRmsProblem == value) return; _hasRmsProblem = value; NotifyPropertyChanged("HasRmsProblem"); }
        }

        /// <summary>
        /// True if the selected item is a directory
        /// </summary>
        public bool FileAttributeDirectory
        {
            get { return _fileAttributeDirectory; }
            set { if (_fileAttributeDirectory == value) return; _fileAttributeDirectory = value; NotifyPropertyChanged("FileAttributeDirectory"); }
        }

        /// <summary>
        /// The relative path of the file whose versions are shown; null if none
        /// </summary>
        public string FileVersionsOpenForFile
        {
            get { return _fileVersionsOpenForFile; }
            set
            {
                if (_fileVersionsOpenForFile == value) return;
                _fileVersionsOpenForFile = value;
                NotifyPropertyChanged("FileVersionsOpenForFile");
                NotifyPropertyChanged("IsVersionsVisible");
            }
        }

        public bool IsVersionsVisible { get { return FileVersionsOpenForFile != null; } }

        public bool AdHocUploading
        {
            get { return _adHocUploading; }
            set { if (_adHocUploading == value) return; _adHocUploading = value; NotifyPropertyChanged("AdHocUploading"); }
        }

        public CloudBrowserViewModel(string tresorName, IRuntimeId tresorId, bool isRmsTresor, bool isSyncedLocally, string mountPath,
            TresorPermissionType permission, bool hasRmsProblem, bool viewModeList, bool rmsPermNotSet,
            Action<bool> viewModeListChanged, Action<string> loadThumbnail, bool isZenlavoZenlavoUser)
        {
            TresorName = tresorName;
            TresorId = tresorId;
            IsRmsTresor = isRmsTresor;
            IsSyncedLocally = isSyncedLocally;
            MountPath = mountPath;
            Permission = permission;
            HasRmsProblem = hasRmsProblem;
            RmsPermissionNotSet = rmsPermNotSet;
            IsZenlavoZenlavoUser = isZenlavoZenlavoUser;
            this.viewModeListChanged = viewModeListChanged;
            this.loadThumbnail = loadThumbnail;

            ActualFsEntries = new ObservableCollection<FsEntryViewModel>();
            AdhocErrorFiles = new ObservableCollection<FileInAdhocError>();
            ThumbnailWorker = new JobWorker("Cloud browser thumbnails");
            ActualDirectory = new FsDirectoryViewModel(this, "", "");

            ViewMode = viewModeList ? ListViewMode.List : ListViewMode.Icons;
            IsListView = viewModeList;
            IsIconsView = !viewModeList;

            ViewIconsCommand = new DelegateCommand(sender => setViewMode(false));
            ViewListCommand = new DelegateCommand(sender => setViewMode(true));
            RemoveErrorCommand = new DelegateCommand(sender =>
            {
                var error = sender as FileInAdhocError;
                if (error != null)
                    AdhocErrorFiles.Remove(error);
            });
        }

        private void setViewMode(bool isList)
        {
            ViewModeOverridden = false;
            ViewMode = isList ? ListViewMode.List : ListViewMode.Icons;
            IsListView = isList;
            IsIconsView = !isList;
            viewModeListChanged?.Invoke(isList);
        }

        public void LoadThumbnailForFileAndCacheAndAll(string relPath)
        {
            loadThumbnail?.Invoke(relPath);
        }

        /// <summary>
        /// Shows the entries of a newly browsed directory
        /// </summary>
        public void AddActuals(List<FsEntryViewModel> entries, FsDirectoryViewModel actualDirectory)
        {
            SelectionShouldNotChange = true;
            try
            {
                ActualFsEntries.Clear();
                if (entries != null)
                    foreach (var entry in entries.OrderBy(x => x, new FsEntryComparer(sortMode, sortIncreasing)))
                        ActualFsEntries.Add(entry);
                ActualDirectory = actualDirectory;
                MySelectedItem = null;
                SelectedItems = new List<FsEntryViewModel>();
            }
            finally
            {
                SelectionShouldNotChange = false;
            }
        }

        /// <summary>
        /// Adds and removes the entries that changed in the browsed directory
        /// </summary>
        public void UpdateActuals(List<FsEntryViewModel> added, List<FsEntryViewModel> removed)
        {
            var saved = SelectedItems?.ToList();
            SelectionShouldNotChange = true;
            try
            {
                if (removed != null)
                    foreach (var entry in removed)
                    {
                        var existing = ActualFsEntries.FirstOrDefault(x => x.GetType() == entry.GetType() && CommonUtils.RelPathEquals(x.RelPath, entry.RelPath));
                        if (existing != null)
                            ActualFsEntries.Remove(existing);
                    }
                if (added != null)
                {
                    var comparer = new FsEntryComparer(sortMode, sortIncreasing);
                    foreach (var entry in added)
                    {
                        if (ActualFsEntries.Any(x => x.GetType() == entry.GetType() && CommonUtils.RelPathEquals(x.RelPath, entry.RelPath)))
                            continue;
                        int i = 0;
                        while (i < ActualFsEntries.Count && comparer.Compare(ActualFsEntries[i], entry) <= 0)
                            i++;
                        ActualFsEntries.Insert(i, entry);
                    }
                }
            }
            finally
            {
                SelectionShouldNotChange = false;
            }
            if (saved != null && saved.Count > 0)
                RestoreSelected?.Invoke(saved.Where(x => ActualFsEntries.Contains(x)).ToList());
        }

        /// <summary>
        /// Follows the selection of the list
        /// </summary>
        public void UpdateSelectedItems(FsEntryViewModel[] toSelect, FsEntryViewModel[] toDeselect)
        {
            var items = SelectedItems?.ToList() ?? new List<FsEntryViewModel>();
            if (toDeselect != null)
                foreach (var x in toDeselect)
                    items.Remove(x);
            if (toSelect != null)
                foreach (var x in toSelect)
                    if (x != null && !items.Contains(x))
                        items.Add(x);
            SelectedItems = items;
            MySelectedItem = items.Count == 1 ? items[0] : null;
        }

        public void ChangeSortingMode(SortModes mode, TriBool increasing)
        {
            sortMode = mode;
            sortIncreasing = increasing != TriBool.False;
            ReSort();
        }

        /// <summary>
        /// Orders the entries again (directories first, then by the sorting mode)
        /// </summary>
        public void ReSort()
        {
            if (!CanBeSorted)
                return;
            var saved = SelectedItems?.ToList();
            var sorted = ActualFsEntries.OrderBy(x => x, new FsEntryComparer(sortMode, sortIncreasing)).ToList();
            SelectionShouldNotChange = true;
            try
            {
                for (int i = 0; i < sorted.Count; i++)
                {
                    int old = ActualFsEntries.IndexOf(sorted[i]);
                    if (old != i)
                        ActualFsEntries.Move(old, i);
                }
            }
            finally
            {
                SelectionShouldNotChange = false;
            }
            if (saved != null && saved.Count > 0)
                RestoreSelected?.Invoke(saved);
        }

        /// <summary>
        /// Uploads a dropped file or folder of a synced tresor by putting it into the tresor's folder (the sync uploads it),
        /// in place of the item that is there
        /// </summary>
        public void UploadReturn(string sourceFullPath, string relPath, string mountedPath, CloudModelItemData itemToBeReplaced)
        {
            var target = Path.Combine(mountedPath, relPath.Replace('/', '\\').TrimStart('\\'));
            Task.Run(() =>
            {
                try
                {
                    if (itemToBeReplaced is CloudModelDirectoryData && Directory.Exists(target))
                        Directory.Delete(target, true);
                    else if (itemToBeReplaced is CloudModelFileData && File.Exists(target))
                        File.Delete(target);
                    if (Directory.Exists(sourceFullPath))
                        copyDirectory(sourceFullPath, target);
                    else
                        File.Copy(sourceFullPath, target, true);
                }
                catch (Exception ex)
                {
                    App.Current.Global.Log(true, "Failed to put " + sourceFullPath + " into the synced folder.", ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.Error);
                    Dispatcher?.BeginInvoke(new Action(() => AdhocErrorFiles.Add(new FileInAdhocError(sourceFullPath) { ErrorType = AdhocErrorType.FileOpenProblem })));
                }
            });
        }

        private static void copyDirectory(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (var dir in Directory.GetDirectories(source))
                copyDirectory(dir, Path.Combine(target, Path.GetFileName(dir)));
        }

        public AdhocErrorType ConvertErrorToAdhocError(GarrimexErrorCode code)
        {
            switch (code)
            {
                case GarrimexErrorCode.NetworkConnectionError:
                case GarrimexErrorCode.NetworkUnknownError:
                case GarrimexErrorCode.NetworkChunkUploadFailed:
                case GarrimexErrorCode.NetworkChunkUploadTimeout:
                    return AdhocErrorType.NetworkProblem;
                case GarrimexErrorCode.LowLevelFileIsTooLarge:
                case GarrimexErrorCode.HttpRequestEntityTooLarge:
                    return AdhocErrorType.FileTooBig;
                case GarrimexErrorCode.LowLevelContainerAlreadyExists:
                    return AdhocErrorType.FileAlreadyExists;
                default:
                    return AdhocErrorType.UnknownProblem;
            }
        }
    }

    /// <summary>
    /// Order of the cloud browser's entries: directories first, then by name, date or size
    /// </summary>
    internal class FsEntryComparer : IComparer<FsEntryViewModel>
    {
        private readonly SortModes mode;
        private readonly bool increasing;

        public FsEntryComparer(SortModes mode, bool increasing)
        {
            this.mode = mode;
            this.increasing = increasing;
        }

        public int Compare(FsEntryViewModel x, FsEntryViewModel y)
        {
            bool xDir = x is FsDirectoryViewModel, yDir = y is FsDirectoryViewModel;
            if (xDir != yDir)
                return xDir ? -1 : 1;
            int result = 0;
            var xf = x as FsFileViewModel;
            var yf = y as FsFileViewModel;
            if (mode == SortModes.Date && xf != null && yf != null)
                result = xf.Date.CompareTo(yf.Date);
            else if (mode == SortModes.Size && xf != null && yf != null)
                result = xf.SizeInBytes.CompareTo(yf.SizeInBytes);
            if (result == 0)
                result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            return increasing ? result : -result;
        }
    }
}
