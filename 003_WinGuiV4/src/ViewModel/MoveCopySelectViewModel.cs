using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Input;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The move/copy target picker: a warning first (unless the user turned it off), then the folder tree of the tresor,
    /// then the progress, with a question for each file that exists in the target folder
    /// </summary>
    public class MoveCopySelectViewModel : ViewModelBase
    {
        private readonly Action<bool> dontShowWarningChanged;
        private readonly ManualResetEventSlim conflictResolved = new ManualResetEventSlim(true);
        private bool _isWarningMode;
        private bool _isProgressMode;
        private bool _isConflictMode;
        private bool _isMoveCopyEnabled;
        private bool _initializingTree;
        private int _finishedFileCount;
        private string _conflictingFileName;
        private ObservableCollection<ClassicTreeItemViewModel> _rootItem;
        private ICommand _cancelCommand;

        public string TresorName { get; private set; }
        public string[] FileRelPaths { get; private set; }
        public int FileCount { get { return FileRelPaths?.Length ?? 0; } }
        public MoveCopyOperation Operation { get; set; }

        public string SelectedFolder { get; set; }
        public string TargetFolder { get; set; }

        /// <summary>
        /// The user does not want the warning again
        /// </summary>
        public bool DontShowWarningAgain { get; set; }
        public bool ApplyToAll { get; set; }

        public bool MyDialogResult { get; set; }
        public Action<bool> CloseDialog { get; set; }

        public ICommand ExpandItemCommand { get; set; }
        public ICommand SelectCommand { get; set; }
        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            set { _cancelCommand = value; NotifyPropertyChanged("CancelCommand"); }
        }
        public ICommand ProceedCommand { get; private set; }
        public ICommand ResolveConflictCommand { get; private set; }

        public ObservableCollection<ClassicTreeItemViewModel> RootItem
        {
            get { return _rootItem; }
            set { _rootItem = value; NotifyPropertyChanged("RootItem"); }
        }

        public bool IsWarningMode
        {
            get { return _isWarningMode; }
            set { _isWarningMode = value; NotifyPropertyChanged("IsWarningMode"); NotifyPropertyChanged("IsSelectMode"); }
        }

        public bool IsProgressMode
        {
            get { return _isProgressMode; }
            set { _isProgressMode = value; NotifyPropertyChanged("IsProgressMode"); NotifyPropertyChanged("IsSelectMode"); }
        }

        public bool IsSelectMode { get { return !IsWarningMode && !IsProgressMode; } }

        public bool IsConflictMode
        {
            get { return _isConflictMode; }
            set { _isConflictMode = value; NotifyPropertyChanged("IsConflictMode"); }
        }

        public bool IsMoveCopyEnabled
        {
            get { return _isMoveCopyEnabled; }
            set { _isMoveCopyEnabled = value; NotifyPropertyChanged("IsMoveCopyEnabled"); }
        }

        public bool InitializingTree
        {
            get { return _initializingTree; }
            set { _initializingTree = value; NotifyPropertyChanged("InitializingTree"); }
        }

        public int FinishedFileCount
        {
            get { return _finishedFileCount; }
            set { _finishedFileCount = value; NotifyPropertyChanged("FinishedFileCount"); }
        }

        public string ConflictingFileName
        {
            get { return _conflictingFileName; }
            set { _conflictingFileName = value; NotifyPropertyChanged("ConflictingFileName"); }
        }

        public ConflictResult ActualConflictResult { get; private set; }
        public bool ActualApplyAll { get; private set; }

        public MoveCopySelectViewModel(string tresorName, string[] fileRelPaths, bool dontShowWarning, Action<bool> dontShowWarningChanged,
            MoveCopyOperation operation, string targetFolder = null)
        {
            TresorName = tresorName;
            FileRelPaths = fileRelPaths;
            Operation = operation;
            this.dontShowWarningChanged = dontShowWarningChanged;
            TargetFolder = targetFolder;
            IsWarningMode = !dontShowWarning && targetFolder == null;
            IsProgressMode = targetFolder != null;
            ActualConflictResult = ConflictResult.None;

            ProceedCommand = new DelegateCommand(sender =>
            {
                this.dontShowWarningChanged?.Invoke(DontShowWarningAgain);
                IsWarningMode = false;
            });
            ResolveConflictCommand = new DelegateCommand(sender =>
            {
                if (!(sender is ConflictResult))
                    return;
                ActualConflictResult = (ConflictResult)sender;
                ActualApplyAll = ApplyToAll;
                IsConflictMode = false;
                conflictResolved.Set();
            });
        }

        /// <summary>
        /// A conflict comes: WaitForConflictResolution waits until the user answers
        /// </summary>
        public void InitiateConflict()
        {
            conflictResolved.Reset();
        }

        public void ShowConflict(string fileName)
        {
            ConflictingFileName = fileName;
            IsConflictMode = true;
        }

        public void WaitForConflictResolution()
        {
            conflictResolved.Wait();
        }
    }
}
