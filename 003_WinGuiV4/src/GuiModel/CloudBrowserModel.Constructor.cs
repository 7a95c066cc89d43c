/*
 * Builds the cloud browser model for one tresor and wires it to its view model. The constructor
 * first stores its dependencies and subscribes to events from the sync handler, the tresor and the
 * shared uploader/downloader. It then gives the CloudBrowserViewModel one command per UI action,
 * and each command checks its sender's type and the reader permission before calling a private
 * method of this partial class. Next it creates the root tree item and hooks selection changes,
 * which drive the versions pane, attribute loading and the side content panel. Last, it starts a
 * background refresh that copies any root-level link into the host tresor view model, calls
 * configMountedInfo, and marks the model alive.
 */
using CoreManagedWrapper;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Microsoft.Win32;
using Newtonsoft.Json;
using SmartFormat;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.Timed;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using TreeItem = WinGuiV4.GuiModel.TreeItem<WinGuiV4.GuiModel.CloudModelItemData>;

namespace WinGuiV4.GuiModel
{
    partial class CloudBrowserModel : DestroyableTaskGuard, ISelectedContentHost
    {
        string loadingDir = "-1";
        /// <summary>
        /// Starts at the smallest int, so any time recorded later compares as greater.
        /// </summary>
        int lastRefreshTime = Int32.MinValue;

        int lastOpen = Time.GetTime() - 16000;
        CancellationTokenSource attributesTokenSource = new CancellationTokenSource();
        public CloudBrowserModel(
            UserSpecificObjects currentUser, IEncryptedLinkManager elManager, TresorViewModel hostVm,
            SyncTresorHandler handlerIfNeeded,
            string tresorName, TresorModel tresorModel, string tresorUri, bool isSyncOnForTresor,
            Action<bool> checkDrm,
            Func<IRuntimeId, bool, IGarrimexError> disconnectTresorLong,
            IUpDownStore upDownStore,
            bool isRmsTresor, TresorPermissionType permission, Action enableSync,
            bool inGodMode,
            IRmsModel rmsModel,
            Action<string> removeDrmFromFolder,
            AdditionalContentSwitcher contentSwitcher,
            bool hasRmsProblem = false, bool rmsPermNotSet = false)
            : base(true)
        {
            thumbnailCache = new Dictionary<string, CachedFileInfo>();
            syncHandler = handlerIfNeeded;
            if (syncHandler != null) syncHandler.FileSystemWatcherEventFired += SyncHandler_FileSystemWatcherEventFired;
            // Kept false while the subscriptions and commands below are set up; it becomes true
            // only as the constructor's last step.
            isAlive = false;
            godMode = inGodMode;
            // Only the Reader permission makes the browser read-only. Every other permission value
            // leaves the upload, create and delete paths open.
            onlyReader = permission == TresorPermissionType.Reader;
            versionModel = null;

            TresorId = tresorModel.Id;
            RmsModel = rmsModel;
            HostTresorViewModel = hostVm;
            ContentSwitcher = contentSwitcher;

            TrickSupported = false;
            MountedPath = hostVm.Path;

            CurrentUser = currentUser;
            EncryptedLinkManager = elManager;
            DisconnectTresorLong = disconnectTresorLong;

            tresor = tresorModel;
            // Relies on tresor and CurrentUser being assigned above; moving this line earlier
            // would pass nulls.
            cbOperations = new CloudBrowserOperations(tresor, CurrentUser);

            // At construction the mounted state simply mirrors the sync flag; configMountedInfo at
            // the end runs with this value already set.
            IsMounted = isSyncOnForTresor;
            IsSyncOnForThisTresor = isSyncOnForTresor;

            tresor.FileSyncFinished += Tresor_FileSyncFinished;


            CurrentUser.UserHandler.GetEmail();

            // The first callback writes the list/icon choice back into the global data this model
            // read it from, so the next browser opens in the same mode. The second callback hands
            // a path to cacheAndLoadThumbnailAndAll.
            CloudBrowserVM = new CloudBrowserViewModel(tresorName, TresorId, isRmsTresor, IsSyncOnForThisTresor, MountedPath, permission, hasRmsProblem, CurrentUser.Global.GlobalSpecificData.CloudBrowserViewModeList, rmsPermNotSet,
                (isList) =>
                {
                    CurrentUser.Global.GlobalSpecificData.CloudBrowserViewModeList = isList;
                },
                (string path) => cacheAndLoadThumbnailAndAll(path), CurrentUser.IsZenlavoZenlavoUser);

            // The events below are subscribed on whatever instance the store returns for this
            // tresor id, uri and user.
            UploaderDownloader = upDownStore.CreateOrGetUploaderDownloader(TresorId, tresorUri, currentUser);

            UploaderDownloader.DirectoryUploadProgressChanged += UploaderDownloader_DirectoryUploadProgressChanged;
            UploaderDownloader.FileUploadProgressChanged += UploaderDownloader_FileUploadProgressChanged;
            UploaderDownloader.FileUploadProblem += UploaderDownloader_FileUploadProblem;
            UploaderDownloader.DirectoryUploadProblem += UploaderDownloader_DirectoryUploadProblem;
            UploaderDownloader.DirectoryDownloadProblem += UploaderDownloader_DirectoryDownloadProblem;
            UploaderDownloader.DirectoryUploadEnded += UploaderDownloader_DirectoryUploadEnded;
            UploaderDownloader.FileUploadEnded += UploaderDownloader_FileUploadEnded;


            CloudBrowserVM.InitDrmCommand = new DelegateCommand(o => { checkDrm.Invoke(true); });
            CloudBrowserVM.OpenExplorerAndSelectCommand = new DelegateCommand(entry => { openAndSelect(entry as WinGuiV4.ViewModel.FsEntryViewModel); });
            CloudBrowserVM.LoadFileInfoCommand = new DelegateCommand(sender => { if (sender is FsFileViewModel f) loadFileInfo(f); });
            CloudBrowserVM.ShareFolderTrueCommand = new DelegateCommand(sender => { FsDirectoryViewModel selectedDirVM = sender as FsDirectoryViewModel; createLiveLinkShareForFolder(selectedDirVM.RelPath); });
            CloudBrowserVM.OpenFolderLocallyCommand = new DelegateCommand(sender =>
            {
                FsDirectoryViewModel selectedDirVM = sender as FsDirectoryViewModel;
                // Does nothing unless the sender is a directory view model, the tresor is mounted
                // and MountedPath is non-empty.
                if (selectedDirVM != null && this.IsMounted && !string.IsNullOrEmpty(this.MountedPath))
                {
                    // The result is a nullable bool. Null (undetermined) and false both go on to
                    // open the folder; only a definite true shows the selective-sync error.
                    bool? isIgnored = checkSelectiveSyncIgnore(selectedDirVM);
                    if (isIgnored != null && (bool)isIgnored)
                    {
                        MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.CloudBrowser_SelectiveSyncIgnoredFolderOpenError, WinGuiV4.Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error);
                        return;
                    }
                    // For example, MountedPath "C:\T" and RelPath "a\b" give "C:\T\a\b", which
                    // opens only if that folder exists on disk.
                    string open = Path.Combine(this.MountedPath, selectedDirVM.RelPath);
                    if (Directory.Exists(open))
                        CommonUtils.ProcessStart(open);
                    else
                        MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.CloudBrowser_OpenNonExistentFolder, WinGuiV4.Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error);
                }
            });
            CloudBrowserVM.RemoveDrmProtectionFromFolderCommand = new DelegateCommand(sender =>
            {
                removeDrmFromFolder.Invoke((sender as FsDirectoryViewModel).RelPath);
            });
            CloudBrowserVM.CreateFolderCommand = new DelegateCommand(param =>
            {
                // The metric is logged before the permission check, so clicks by readers are
                // counted too.
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_CreateFolder);
                if (onlyReader)
                {
                    return;
                }

                createFolder();
            });
            CloudBrowserVM.OpenInExplorerCommand = new DelegateCommand(param =>
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_OpenReveal);
                if (!string.IsNullOrEmpty(MountedPath))
                {
                    // Opens the folder currently being browsed, not the selected item.
                    string localPath = System.IO.Path.Combine(MountedPath, actualBrowsingItem.Item.NameAndRelPath);
                    if (System.IO.Directory.Exists(localPath))
                    {
                        CommonUtils.ProcessStart(localPath);
                    }
                    else
                    {
                        MessageBoxShows.ShowUnknownErrorDialog(WinGuiV4.Properties.Resources.CloudBrowser_OpenNonExistentFolder, WinGuiV4.Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error);
                    }
                }
            });
            CloudBrowserVM.SyncThisTresorCommand = new DelegateCommand(param =>
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_SyncThisTresor);
                enableSync.Invoke();
            });
            CloudBrowserVM.UploadFilesWithBrowseCommand = new DelegateCommand(param =>
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_Upload);
                if (onlyReader)
                {
                    return;
                }
                // The flag separates this file variant from the directory variant below, which
                // passes true.
                uploadWithBrowse(false);
            });
            CloudBrowserVM.UploadDirectoryWithBrowseCommand = new DelegateCommand(param =>
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_Upload);
                if (onlyReader)
                {
                    return;
                }
                uploadWithBrowse(true);
            });

            CloudBrowserVM.UploadFilesAndFoldersCommand = new DelegateCommand(sender =>
            {
                // Readers get an error dialog here, whereas the browse-based upload commands above
                // return without a message.
                if (onlyReader)
                {
                    MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.CloudBrowser_ReaderUpload, WinGuiV4.Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error);
                    return;
                }
                // The sender must be a string array, and an empty array is ignored. One path logs
                // the single-file metric, two or more log the multiple-files metric. The null
                // target means the items are uploaded into the current folder, unlike
                // DropOuterFilesToDirectory, which passes a specific folder item.
                if (!(sender is string[])) return;
                string[] theItems = sender as string[];
                if (theItems.Length == 0) return;
                UserSessionLogger.Instance.LogMetricAlways(theItems.Length > 1 ?
                    ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_Upload_MultipleFiles :
                    ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_Upload_SingleFile);
                uploadTheDropped(theItems, null);
            });

            CloudBrowserVM.OpenFileCommand = new DelegateCommand(sender =>
            {
                if (!(sender is FsEntryViewModel)) return;
                openFile(sender as FsFileViewModel);
            });

            CloudBrowserVM.DownloadFilesCommand = new DelegateCommand(sender =>
            {
                // Accepts either one file view model or a list. A list containing any directory is
                // ignored entirely. A single-element list goes to downloadFile and any other count
                // goes to downloadMoreFiles; an empty list passes All and also reaches
                // downloadMoreFiles.
                if (!(sender is List<FsEntryViewModel>))
                {
                    if (sender is FsFileViewModel f) downloadFile(f);
                    return;
                }
                List<FsEntryViewModel> theItems = sender as List<FsEntryViewModel>;
                if (!theItems.All(x => x is FsFileViewModel)) return;
                if (theItems.Count == 1)
                    downloadFile(theItems.First() as FsFileViewModel);
                else
                    downloadMoreFiles(theItems);
            });

            CloudBrowserVM.CopyTresorFileLinkCommand = new DelegateCommand(async sender =>
            {
                // The unique id is awaited before the sender is checked, so it is fetched even
                // when the command then returns.
                string tresorUniqueId = await tresor.GetUniqueId();

                bool isFile = sender is FsFileViewModel;
                FsEntryViewModel vm = sender as FsEntryViewModel;

                if (vm == null) return;

                List<string> itemAndParents = null;
                string itemName = null;
                // A directory with an empty Name is the tresor root. It is labelled with the
                // tresor name and passes a null path array.
                if (!isFile && string.IsNullOrEmpty(vm.Name))
                {
                    itemName = tresorName;
                }
                else
                {
                    // Splits on both separator kinds and drops empty parts, so "a\b/c.txt" becomes
                    // ["a","b","c.txt"].
                    itemAndParents = vm.RelPath.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    itemName = vm.Name;
                }

                string linkText = CommonUtils.CreateTresorPathLinkPreRelease(tresorUniqueId, CloudBrowserVM.TresorName, itemAndParents?.ToArray());

                // An empty link leaves the clipboard unchanged and only shows the failure toast.
                if (string.IsNullOrEmpty(linkText))
                {
                    ToastManager.Instance.ShowToastNotification($"{(isFile ? Properties.Resources.Toast_FailedToCopyFilePath : WinGuiV4.Properties.Resources.Toast_FailedToCopyFolderPath)}", WinGuiV4.ViewModel.MessageBoxIconTypes.Success);
                    return;
                }

                System.Windows.Clipboard.SetText(linkText);
                // Smart.Format places the quoted item name into the resource template, for example
                // 'report.pdf'.
                ToastManager.Instance.ShowToastNotification(Smart.Format((isFile ? Properties.Resources.Toast_FilePathCopied : WinGuiV4.Properties.Resources.Toast_FolderPathCopied), $"'{itemName}'"), WinGuiV4.ViewModel.MessageBoxIconTypes.Success);
                return;
            });

            CloudBrowserVM.CreateEncryptedLinkForFileCommand = new DelegateCommand(sender =>
            {
                if (!(sender is FsFileViewModel)) return;
                FsFileViewModel vm = sender as FsFileViewModel;
                CreateEncryptedLink(vm);
            });

            CloudBrowserVM.GetLinkUrlCommand = new AsyncDelegateCommand(async sender =>
            {

                if (!(sender is FsEntryViewModel)) return;
                FsEntryViewModel vm = sender as FsEntryViewModel;






                // Builds a share dialog that opens straight on the send-by-email state, pre-filled
                // with the entry's existing link URL, path and password flag.
                ShareModel sm = new ShareModel(CurrentUser, this.EncryptedLinkManager, vm.Name, false, false);
                sm.ShareVM.CurrentShareState = ShareState.SendLinkInEmail;
                sm.ShareVM.SendLinkInEmailVM.LinkUrl = vm.LinkUrl;
                sm.ShareVM.SendLinkInEmailVM.RelPath = vm.RelPath;
                sm.ShareVM.SendLinkInEmailVM.IsOnEmailProvidersScreen = false;
                sm.ShareVM.SendLinkInEmailVM.IsPasswordProtected = vm.LinkHasPassword;
                ShareWindow sw = new WinGuiV4.Windows.ShareWindow
                {
                    HostWindow = App.Current.MainWindow as IDialogHostWindow,
                    DataContext = sm.ShareVM
                };

                // The URL is copied to the clipboard before the modal dialog opens.
                CommonUtils.ClipboardSetText(vm.LinkUrl);

                // This needs the window's dispatcher, so it can only be set after the ShareWindow
                // exists.
                sm.ShareVM.Dispatcher = new WpfEventDispatcher(sw.Dispatcher);
                await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(sw);
                // Runs only after the modal dialog closes, and releases the ShareModel created for
                // this dialog.
                await sm.DestroyAsync();


            });

            CloudBrowserVM.EditLinkCommand = new DelegateCommand(sender =>
            {
                if (!(sender is FsEntryViewModel)) return;
                FsEntryViewModel vm = sender as FsEntryViewModel;
                editLinkForEntry(vm);
            });
            CloudBrowserVM.RevokeLinkCommand = new DelegateCommand(sender =>
            {
                if (!(sender is FsEntryViewModel)) return;
                FsEntryViewModel vm = sender as FsEntryViewModel;
                revokeLinkForEntry(vm);
            });

            CloudBrowserVM.SeeVersionsForFileCommand = new DelegateCommand(sender =>
            {
                if (!(sender is FsFileViewModel)) return;
                FsFileViewModel vm = sender as FsFileViewModel;
                SeeVersions(TresorId, vm.RelPath);
            });

            CloudBrowserVM.DownloadFolderCommand = new DelegateCommand(sender =>
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_RightClick_DownloadDirectory);
                // The type and placeholder checks come first, so placeholder entries never start a
                // download.
                if (!(sender is FsDirectoryViewModel) || (sender as FsEntryViewModel).IsPlaceholder) return;
                FsDirectoryViewModel vm = sender as FsDirectoryViewModel;
                downloadFolder(vm);
            });

            CloudBrowserVM.DownloadFilesAndFoldersCommand = new DelegateCommand(sender =>
            {
                // Keeps only the files; selected folders are dropped, and the list passed on can
                // be empty.
                List<FsEntryViewModel> theItems = sender as List<FsEntryViewModel>;
                if (theItems == null) return;
                var files = theItems.Where(x => x is FsFileViewModel);
                downloadMoreFiles(files.ToList());
            });

            CloudBrowserVM.DeleteFolderCommand = new DelegateCommand(sender =>
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_RightClick_DeleteDirectory);
                if (!(sender is FsDirectoryViewModel) || (sender as FsEntryViewModel).IsPlaceholder) return;
                FsDirectoryViewModel vm = sender as FsDirectoryViewModel;
                // Checked after the type and placeholder tests, so readers see this error only for
                // real folders.
                if (onlyReader)
                {
                    MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.CloudBrowser_FolderDeleteNoPermission, WinGuiV4.Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error);
                    return;
                }
                deleteFolder(vm);
            });

            CloudBrowserVM.DeleteFilesCommand = new DelegateCommand(sender =>
            {
                List<FsEntryViewModel> theItems = sender as List<FsEntryViewModel>;
                if (theItems == null) return;
                // At least one item is required.
                if (theItems.Count <= 0) return;
                deleteFiles(theItems.ToArray());
            });

            CloudBrowserVM.DeleteFilesAndFoldersCommand = new DelegateCommand(sender =>
            {
                List<FsEntryViewModel> theItems = sender as List<FsEntryViewModel>;
                if (theItems == null) return;
                // At least two items are required; a single item is handled by the single-item
                // delete commands.
                if (theItems.Count <= 1) return;
                deleteFilesAndFolders(theItems);
            });

            CloudBrowserVM.OpenFolderCommand = new DelegateCommand(sender =>
            {
                if (sender == null) return;
                if (!(sender is FsDirectoryViewModel)) return;
                openFolder(sender as FsDirectoryViewModel);
            });
            CloudBrowserVM.BackCommand = new DelegateCommand(sender =>
            {
                // Does nothing at the root. The root's empty relative path is passed as null, so
                // the root is loaded with null rather than "".
                if (actualBrowsingItem.Parent == null) return;

                LoadDirContentToVm(actualBrowsingItem.Parent.Item.NameAndRelPath == "" ?
                        null
                        : actualBrowsingItem.Parent.Item.NameAndRelPath);
            });
            CloudBrowserVM.OpenRelpathCommand = new DelegateCommand(sender =>
            {
                // Like Back, this command is ignored while the root is shown. An empty relPath is
                // likewise turned into null for the root.
                if (actualBrowsingItem.Parent == null) return;
                if (!(sender is string)) return;
                string relPath = sender as string;
                LoadDirContentToVm(relPath == "" ?
                        null
                        : relPath);
            });

            CloudBrowserVM.RefreshCommand = new DelegateCommand(sender =>
            {
                // Runs on the task guard's background task, so the UI thread is not blocked by the
                // refresh.
                DoTaskAsync(() =>
                {
                    refreshCurrentDirectory(true);
                });
            });

            CloudBrowserVM.PrepareCopyFilesCommand = new DelegateCommand(sender =>
            {
                List<FsEntryViewModel> theItems = sender as List<FsEntryViewModel>;
                if (theItems == null) return;
                // Only records the source folder, the selected relative paths and the operation in
                // the user's move/copy store. Nothing moves until PasteFilesCommand runs.
                CurrentUser.MoveCopyStore.PrepareCandidate(TresorId, CloudBrowserVM.ActualPath, theItems.Select(x => x.RelPath).ToArray(), MoveCopyOperation.Copy);
            });

            CloudBrowserVM.PrepareMoveFilesCommand = new DelegateCommand(sender =>
            {
                List<FsEntryViewModel> theItems = sender as List<FsEntryViewModel>;
                if (theItems == null) return;
                CurrentUser.MoveCopyStore.PrepareCandidate(TresorId, CloudBrowserVM.ActualPath, theItems.Select(x => x.RelPath).ToArray(), MoveCopyOperation.Move);
            });

            CloudBrowserVM.PasteFilesCommand = new DelegateCommand(async sender =>
            {
                // A pending move/copy candidate takes priority, and the clipboard is consulted
                // only when there is none.
                if (!CurrentUser.MoveCopyStore.HasCandidate())
                {
                    if (System.Windows.Clipboard.ContainsFileDropList())
                    {
                        var theData = System.Windows.Clipboard.GetFileDropList();
                        var theDropThings = new string[theData.Count];
                        int i = 0;
                        // Copies the clipboard's StringCollection into a plain array for the
                        // upload command.
                        foreach (var thing in theData)
                        {
                            theDropThings[i++] = thing;
                        }
                        // The upload happens when DFO is unavailable or when none of the items is
                        // a WebDav file. If DFO is available and any item is a WebDav file, this
                        // command does nothing.
                        if (!WebDavUiHandler.DfoAvailable || theDropThings.All(x => !WebDavUiHandler.IsWebDavFile(x)))
                        {
                            CloudBrowserVM.UploadFilesAndFoldersCommand.Execute(theDropThings);
                            return;
                        }
                    }
                }
                else
                {
                    // The candidate is disposed only after the operation finishes, so it cannot be
                    // pasted twice. The refresh then runs in the background to show the result.
                    await CurrentUser.MoveCopyStore.GetCandidate().StartOperation(TresorId, CloudBrowserVM.ActualPath);
                    CurrentUser.MoveCopyStore.DisposeCandidate();
                    DoTaskAsync(() => refreshCurrentDirectory(true));
                }
            });

            CloudBrowserVM.MoveFilesCommand = new DelegateCommand(sender =>
            {
                List<FsEntryViewModel> theItems = sender as List<FsEntryViewModel>;
                if (theItems == null) return;
                moveItems(theItems.ToArray());
            });

            CloudBrowserVM.CopyFilesCommand = new DelegateCommand(sender =>
            {
                List<FsEntryViewModel> theItems = sender as List<FsEntryViewModel>;
                if (theItems == null) return;
                copyItems(theItems.ToArray());
            });

            CloudBrowserVM.RenameFileCommand = new DelegateCommand(sender =>
            {
                Tuple<FsFileViewModel, string, string> t = sender as Tuple<FsFileViewModel, string, string>;
                if (t == null) return;
                renameFile(t.Item1, t.Item2, t.Item3);
            });

            CloudBrowserVM.DropFilesToDirectory = new AsyncDelegateCommand(async sender =>
            {
                Tuple<FsDirectoryViewModel, string[]> dv = sender as Tuple<FsDirectoryViewModel, string[]>;
                if (dv == null) return;



                // Keeps only dropped paths that match a file directly inside the current folder.
                // Folders and paths from elsewhere are filtered out. For example, dropping
                // ["a.txt","sub"], where "sub" is a folder, keeps ["a.txt"].
                List<string> theItems = new List<string>();
                foreach (var oneString in dv.Item2)
                {
                    if (actualBrowsingItem.Children.Any(x => x.Item.FileType == FileType.File && CommonUtils.RelPathEquals(oneString, x.Item.NameAndRelPath)))
                        theItems.Add(oneString);
                }

                // In that example the counts differ (1 vs 2), so the warning toast appears and
                // there is a 300 ms pause before the move goes on.
                if (theItems.Count != dv.Item2.Length)
                {
                    ToastManager.Instance.ShowToastNotification(Properties.Resources.Toast_FolderMoveCopyWarning, WinGuiV4.ViewModel.MessageBoxIconTypes.Error);
                    await Task.Delay(300);
                }


                if (theItems.Count > 0)
                {

                    // The source is the folder being browsed and the destination is the folder the
                    // items were dropped onto.
                    CurrentUser.MoveCopyStore.PrepareCandidate(TresorId, actualBrowsingItem.Item.NameAndRelPath, theItems.ToArray(), MoveCopyOperation.Move);

                    await CurrentUser.MoveCopyStore.GetCandidate().StartOperation(TresorId, dv.Item1.RelPath);
                    CurrentUser.MoveCopyStore.DisposeCandidate();
                    DoTaskAsync(() => refreshCurrentDirectory(true));
                }

            });
            CloudBrowserVM.DropOuterFilesToDirectory = new AsyncDelegateCommand(async sender =>
            {
                Tuple<FsDirectoryViewModel, string[]> dv = sender as Tuple<FsDirectoryViewModel, string[]>;
                if (dv == null) return;

                // Matches the drop target among the current folder's children by name only.
                var theItemData = actualBrowsingItem.Children.FirstOrDefault(x => x.Item.Name == dv.Item1.Name);

                if (theItemData != null)
                {
                    // Children is null until a folder has been loaded, so its contents are loaded
                    // first and the upload then runs against a populated item.
                    if (theItemData.Children == null)
                    {
                        await LoadDirContentToVm(theItemData.Item.NameAndRelPath);
                    }
                    uploadTheDropped(dv.Item2, theItemData.Item); 
                }
            });

            CloudBrowserVM.RemoveDrmIndividuallyFromFileCommand = new DelegateCommand(sender =>
            {
                FsFileViewModel f = sender as FsFileViewModel;
                if (f == null) return;
                removeDrmFromFile(f);
            });

            // The root uses an empty name and path, which is the "" the Back and OpenRelpath
            // commands convert to null. Browsing starts at this root.
            rootTreeItem = new TreeItem(new CloudModelDirectoryData("", "", null));
            actualBrowsingItem = rootTreeItem;

            hostVm.PropertyChanged += hostVm_PropertyChanged;


            // Runs on every selection change. With the versions pane open, selecting a different
            // file closes it and reopens it for the new file. Selecting a directory or the same
            // file returns early, which also skips the attribute request at the end of the
            // handler.
            CloudBrowserVM.OnDangerousPropertyChanged(x => x.MySelectedItem, () =>
            {
                if (CloudBrowserVM.MySelectedItem != null)
                {
                    CloudBrowserVM.FileAttributeDirectory = CloudBrowserVM.MySelectedItem is FsDirectoryViewModel;
                }
                else
                {
                    CloudBrowserVM.FileAttributeDirectory = false;
                }
                if (versionModel != null)
                {
                    if (CloudBrowserVM.IsVersionsVisible && CloudBrowserVM.MySelectedItem != null)
                    {
                        var mySelecteditem = CloudBrowserVM.MySelectedItem;
                        if (!(mySelecteditem is FsFileViewModel) || CommonUtils.RelPathEquals(mySelecteditem.RelPath, versionModel.RelPath))
                        {
                            return;
                        }

                        CloseVersions();
                        CloudBrowserVM.SeeVersionsForFileCommand.Execute(CloudBrowserVM.MySelectedItem);
                    }
                }
                if (CloudBrowserVM.MySelectedItem != null)
                {
                    requestFileAttributes(CloudBrowserVM.MySelectedItem);
                }

            });

            // Switching between icon and list view reloads thumbnails.
            CloudBrowserVM.OnDangerousPropertyChanged(x => x.IsIconsView, () => { updateThumbnails(true); });

            // Feeds the side panel. A selected item is raised through SelectionChanged. With
            // nothing selected, the tresor panel is shown at the root and the current directory is
            // shown elsewhere. If SelectedItems is null, the lifted comparison null <= 1 is false
            // and nothing changes.
            Action updateSelectedContent = () =>
            {
                if (CloudBrowserVM.MySelectedItem != null)
                {
                    SelectionChanged?.Invoke(CloudBrowserVM.MySelectedItem);
                }
                else if (CloudBrowserVM.SelectedItems?.Count <= 1)
                {
                    if (actualBrowsingItem.IsRoot)
                    {
                        contentSwitcher.ChangeSelected(new Windows.SelectedContents.SelectedTresor { DataContext = HostTresorViewModel });
                        return;
                    }

                    contentSwitcher.ChangeSelected(new Windows.SelectedContents.SelectedDirectory { DataContext = convertOne(actualBrowsingItem.Item, false) });
                }
            };

            // This is a second handler on MySelectedItem, and it runs alongside the
            // versions/attributes handler above.
            CloudBrowserVM.OnDangerousPropertyChanged(x => x.MySelectedItem, () =>
            {
                updateSelectedContent();
            });

            CloudBrowserVM.OnDangerousPropertyChanged(x => x.SelectedItems, () =>
            {
                // With several items selected, the panel shows counts instead. For example, 3
                // files and 2 folders produce FsMoreItemsViewModel(CloudBrowserVM, 3, 2).
                if (CloudBrowserVM.SelectedItems?.Count > 1)
                {
                    int files = CloudBrowserVM.SelectedItems.Count(x => x is FsFileViewModel);
                    int directories = CloudBrowserVM.SelectedItems.Count(x => x is FsDirectoryViewModel);

                    contentSwitcher.ChangeSelected(new Windows.SelectedContents.SelectedMoreCloudBrowserItems { DataContext = new FsMoreItemsViewModel(CloudBrowserVM, files, directories) });
                }
                else
                {
                    updateSelectedContent();
                }
            });

            // DRM state changes are followed only when an RMS model exists and the tresor is
            // RMS-protected or has an RMS problem or unset permission.
            if (RmsModel != null)
                if (isRmsTresor || hasRmsProblem || rmsPermNotSet)
                {
                    RmsModel.DrmInitStateChanged += RmsModel_DrmInitStateChanged;
                }
            this.DoTaskAsync(async () =>
            {
                // A failed refresh is only logged; the link refresh below still runs.
                var tmp = UploaderDownloader.CloudOperations.RefreshCloudBrowser();
                if (tmp.IsError)
                {
                    CurrentUser.Global.Log(true, $"Failed to refresh cloud browser when opening. {tmp}", WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, tmp);
                }
                await refreshFormattedLinks();


                // A link whose RelPath is empty belongs to the tresor root. Its details are read
                // under the entry's read lock and copied to the host tresor view model. Any and
                // First each scan the links, so the first matching entry wins.
                if (links.Any(x => x.Value.ReadLockAction(y => y.Data.RelPath == "")))
                {

                    var theLinkKey = links.First(x => x.Value.ReadLockAction(y => y.Data.RelPath == ""));
                    var theRl = theLinkKey.Value.ReadLockAction(y => y.Data);
                    HostTresorViewModel.HasLink = true;
                    HostTresorViewModel.LinkCreatorEmail = theRl.CreatorEmail;
                    HostTresorViewModel.LinkCreatorFirstName = theRl.CreatorFirstName;
                    HostTresorViewModel.LinkCreatorLastName = theRl.CreatorLastName;
                    HostTresorViewModel.LinkHasExpiration = theRl.HasExpirationDate;
                    HostTresorViewModel.LinkExpirationDate = theRl.ExpirationDate;
                    HostTresorViewModel.LinkHasPassword = theRl.IsPasswordProtected;
                    HostTresorViewModel.LinkCreationDate = theRl.CreationDate;
                    // The URL is stored as a secure string and turned into a plain string for the
                    // view model.
                    HostTresorViewModel.LinkUrl = theRl.Url.ToStringFromSecureString();
                    HostTresorViewModel.LinkId = theLinkKey.Key;
                }

            });
            // Runs right after the background task is started, without waiting for it. isAlive
            // becomes true only after this call returns.
            configMountedInfo(currentUser, TresorId, true);
            isAlive = true;
        }
    }
}
