/*
 * Represents one directory in the cloud browser for binding. The main constructor marks the entry
 * as a directory, copies the host's tresor flag and builds commands that ignore their own
 * parameter and run the matching host command with this directory. Drop commands package the
 * directory together with the dropped paths, as a tuple, for the host to handle. The parameterless
 * constructor only gives the designer a sample name.
 */
using System;
using System.IO;
using System.Windows.Input;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Properties;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Viewmodel for cloud browser directories
    /// </summary>
    public class FsDirectoryViewModel : FsEntryViewModel
    {
        #region commands
        /// <summary>
        /// Filled only by the main constructor; on the parameterless instance they stay null.
        /// </summary>
        private ICommand _downloadFolderCommand;
        private ICommand _removeDrmProtectionFromFolderCommand;
        private ICommand _deleteFolderCommand;
        private ICommand _openFolderLocallyCommand;
        private ICommand _shareFolderTrueCommand;
        private ICommand _dropItemsCommand;
        private ICommand _dropOuterItemsCommand;

        /// <summary>
        /// Forwards to its viewmodel
        /// </summary>
        public ICommand DownloadFolderCommand
        {
            get { return _downloadFolderCommand; }
            set
            {
                if (_downloadFolderCommand == value)
                    return;
                _downloadFolderCommand = value;
                NotifyPropertyChanged("DownloadFolderCommand");
            }
        }

        /// <summary>
        /// Forwards to its viewmodel
        /// </summary>
        public ICommand RemoveDrmProtectionFromFolderCommand
        {
            get { return _removeDrmProtectionFromFolderCommand; }
            set
            {
                if (_removeDrmProtectionFromFolderCommand == value)
                    return;
                _removeDrmProtectionFromFolderCommand = value;
                NotifyPropertyChanged("RemoveDrmProtectionFromFolderCommand");
            }
        }
        /// <summary>
        /// Forwards to its viewmodel
        /// </summary>
        public ICommand DeleteFolderCommand
        {
            get { return _deleteFolderCommand; }
            set
            {
                if (_deleteFolderCommand == value)
                    return;
                _deleteFolderCommand = value;
                NotifyPropertyChanged("DeleteFolderCommand");
            }
        }

        /// <summary>
        /// Forwards to its viewmodel
        /// </summary>
        public ICommand OpenFolderLocallyCommand
        {
            get { return _openFolderLocallyCommand; }
            set
            {
                if (_openFolderLocallyCommand == value)
                    return;
                _openFolderLocallyCommand = value;
                NotifyPropertyChanged("OpenFolderLocallyCommand");
            }
        }

        /// <summary>
        /// Forwards to its viewmodel
        /// </summary>
        public ICommand ShareFolderTrueCommand
        {
            get { return _shareFolderTrueCommand; }
            set
            {
                if (_shareFolderTrueCommand == value)
                    return;
                _shareFolderTrueCommand = value;
                NotifyPropertyChanged("ShareFolderTrueCommand");
            }
        }

        /// <summary>
        /// Handles items dragged within the browser: expects a string array of paths and hands the
        /// host relative paths built from them.
        /// </summary>
        public ICommand DropItemsCommand
        {
            get { return _dropItemsCommand; }
            set
            {
                if (_dropItemsCommand == value) return;
                _dropItemsCommand = value;
                NotifyPropertyChanged("DropItemsCommand");
            }
        }

        /// <summary>
        /// Handles items dragged in from outside, passing their full paths to the host unchanged.
        /// </summary>
        public ICommand DropOuterItemsCommand
        {
            get { return _dropOuterItemsCommand; }
            set
            {
                if (_dropOuterItemsCommand == value) return;
                _dropOuterItemsCommand = value;
                NotifyPropertyChanged("DropOuterItemsCommand");
            }
        }
        #endregion

        /// <summary>
        /// True if it is an rms tresor
        /// </summary>
        public bool IsRmsTresor
        {
            get { return _isRmsTresor; }
            set
            {
                if (_isRmsTresor == value)
                    return;
                _isRmsTresor = value;
                NotifyPropertyChanged("IsRmsTresor");
            }
        }

        /// <summary>
        /// For drag-and-dropping
        /// </summary>
        public bool IsDropTargetForNow
        {
            get { return _isDropTargetForNow; }
            set
            {
                if (_isDropTargetForNow == value)
                    return;
                _isDropTargetForNow = value;
                NotifyPropertyChanged("IsDropTargetForNow");
            }
        }

        /// <summary>
        /// Backing fields for IsRmsTresor and IsDropTargetForNow; each setter notifies only on a
        /// real change.
        /// </summary>
        private bool _isRmsTresor;
        private bool _isDropTargetForNow;

        /// <summary>
        /// Empty if not synced
        /// </summary>
        public string FullPathIfSynced
        {
            // For example, MountPath "D:\Mount" and RelPath "Docs\Reports" give
            // "D:\Mount\Docs\Reports"; if RelPath is rooted, Path.Combine returns RelPath alone.
            get { return !Host.IsSyncedLocally ? "" : Path.Combine(Host.MountPath, RelPath); }
        }

        /// <summary>
        /// Fixed value, so bindings shared with file entries can treat this entry as a directory.
        /// </summary>
        public KnownFileTypes FileType { get { return KnownFileTypes.Directory; } }

        /// <summary>
        /// For GUI testing
        /// </summary>
        public FsDirectoryViewModel()
        {
            Name = "TestDirectory.txt";
        }

        public FsDirectoryViewModel(CloudBrowserViewModel host, string name, string relPath)
            : base(host, name, relPath)
        {
            Type = PathType.Directory;
            Description = Resources.CloudBrowser_FolderDescription;
            // Copied once here; later changes to the host's flag are not mirrored.
            IsRmsTresor = host.IsRmsTresor;

            // Each wrapper passes this entry rather than the command parameter, which tells the
            // host command which directory it acts on.
            OpenCommand = new DelegateCommand(sender => Host.OpenFolderCommand.Execute(this));
            DownloadFolderCommand = new DelegateCommand(sender => Host.DownloadFolderCommand.Execute(this));
            DeleteFolderCommand = new DelegateCommand(sender => Host.DeleteFolderCommand.Execute(this));
            RemoveDrmProtectionFromFolderCommand =
                new DelegateCommand(sender => Host.RemoveDrmProtectionFromFolderCommand.Execute(this));
            OpenFolderLocallyCommand = new DelegateCommand(sender => Host.OpenFolderLocallyCommand.Execute(this));
            ShareFolderTrueCommand = new DelegateCommand(sender => Host.ShareFolderTrueCommand.Execute(this));

            DropItemsCommand = new DelegateCommand(sender =>
            {
                // Anything that is not a string array becomes null and, like an empty array, ends
                // the command with no host call.
                var droppedItems = sender as string[];
                if (droppedItems == null || droppedItems.Length == 0) return;
                var tresorRelPaths = new string[droppedItems.Length];
                for (int i = 0; i < droppedItems.Length; i++)
                {
                    string fullFsPath = droppedItems[i];
                    // Only the file name of each dropped path is kept, joined to the directory
                    // part of this entry's RelPath: with RelPath "Docs\Reports" and a dropped
                    // "C:\tmp\a.txt" the result is "Docs\a.txt"; with RelPath "Reports" it is just
                    // "a.txt".
                    tresorRelPaths[i] = Path.Combine(Path.GetDirectoryName(RelPath), Path.GetFileName(fullFsPath));
                }
                // The result array keeps the order of the dropped items, one relative path per
                // item.
                Host.DropFilesToDirectory.Execute(new Tuple<FsDirectoryViewModel, string[]>(this, tresorRelPaths));
            });
            DropOuterItemsCommand = new DelegateCommand(delegate(object sender)
            {
                // Unlike DropItemsCommand there is no check here, so a null or empty array reaches
                // the host as it is.
                var fullPaths = sender as string[];
                Host.DropOuterFilesToDirectory.Execute(new Tuple<FsDirectoryViewModel, string[]>(this, fullPaths));
            });
        }
    }
}
