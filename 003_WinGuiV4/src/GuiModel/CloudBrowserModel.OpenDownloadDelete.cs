/*
 * Event handlers and commands for the cloud browser: opening, downloading, deleting and uploading
 * entries in a remote folder tree, plus version history and RMS status. Uploader and downloader
 * events keep placeholder tree items in step with transfers, while user actions ask for
 * confirmation or a target path through dialogs and then hand the work to background tasks.
 * Completion callbacks check isAlive before touching view models, and refresh the current
 * directory only after a deletion that succeeds. Metrics are logged only when the open tresor is
 * an RMS one.
 */
#pragma warning disable 1591

namespace WinGuiV4.GuiModel
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using DotNetApiInterface;
    using DotNetApiInterface.Enums;
    using Microsoft.Win32;
    using SmartFormat;
    using ZenlavoModel;
    using Utilities;
    using ThirdParty;
    using ViewModel;
    using Windows;
    using WinGuiV4.ThirdParty;

    #endregion

    internal partial class CloudBrowserModel : DestroyableTaskGuard, ISelectedContentHost
    {
        #region Constructor,Destroyable

        private void UploaderDownloader_DirectoryDownloadProblem(Dictionary<string, IGarrimexError> obj)
        {
            // The window is brought to the front and activated even when the dictionary is empty;
            // only the first failed directory is named in the dialog.
            RunOnGui(() =>
            {
                App.Current.MainWindow.ShowWindow();
                App.Current.MainWindow.Activate();
                if (!obj.Any()) return;
                var first = obj.First();
                MessageBoxShows.ShowUnknownErrorDialog(Smart.Format(Properties.Resources.CloudBrowser_DirectoryDownloadFailed, first.Key), Properties.Resources.MessageBox_OK,MessageBoxIconTypes.Error,true,"");
            });
            // Logging runs outside RunOnGui, on the calling thread, and again reports only the
            // first entry's error.
            if (!obj.Any()) return;
            var first2 = obj.First();
            CurrentUser.Global.Log(true, "Failed to download dir: " + first2.Value.ErrorString, WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, first2.Value);
        }

        private void UploaderDownloader_FileUploadProgressChanged(string nameAndRelPath, double progress)
        {
            // A placeholder is added only when no tree item exists at that path yet, so repeated
            // progress events for one upload create a single entry.
            if (searchForIt(rootTreeItem, nameAndRelPath) == null)
            {
                addPlaceholderToList(nameAndRelPath, FileType.File);
            }
        }

        private void UploaderDownloader_DirectoryUploadProgressChanged(string nameAndRelPath, double progress)
        {
            if (searchForIt(rootTreeItem, nameAndRelPath) == null)
            {
                addPlaceholderToList(nameAndRelPath, FileType.Directory);
            }
        }

        private void UploaderDownloader_FileUploadEnded(string nameAndRelPath, bool isSuccessful)
        {
            // On success the placeholder becomes a real item; on failure it is removed so no
            // phantom entry stays in the tree.
            if (isSuccessful)
            {
                switchPlaceholderToReal(nameAndRelPath);
            }
            else
            {
                removePlaceholder(nameAndRelPath);
            }
        }

        private void UploaderDownloader_DirectoryUploadEnded(string nameAndRelPath, bool isSuccessful)
        {
            if (isSuccessful)
            {
                switchPlaceholderToReal(nameAndRelPath);
            }
            else
            {
                removePlaceholder(nameAndRelPath);
            }
        }

        #endregion

        #region CloudBrowser events

        internal async Task ShareFolder(string folderRelPath)
        {
            createLiveLinkShareForFolder(folderRelPath);
        }

        internal async Task SeeVersions(IRuntimeId tresorId, string fileRelPath)
        {
            // Creates the version model and the dialog, gives the view model a dispatcher bound to
            // the new window, and starts loading history before the modal dialog opens.
            versionModel = new VersionActivityModel(CurrentUser, fileRelPath, tresor, CurrentUser.UserHandler.GetEmail());
            await versionModel.Initialize();
            var hostWindow = App.Current.MainWindow as IDialogHostWindow;
            var newActivityWall = new ActivityWallWindow
            {
                DataContext = versionModel.VersionActivityVM,
                HostWindow = hostWindow
            };
            versionModel.VersionActivityVM.Dispatcher = new WpfEventDispatcher(newActivityWall.Dispatcher);
            // FileVersionsOpenForFile marks which file has its versions open for as long as the
            // dialog is shown; it is cleared after the model is destroyed.
            CloudBrowserVM.FileVersionsOpenForFile = fileRelPath;
            versionModel.VersionActivityVM.LoadSomeHistoryCommand.Execute(this);
            await hostWindow.ShowModalDialogAsync(newActivityWall);
            await versionModel.DestroyAsync();

            CloudBrowserVM.FileVersionsOpenForFile = null;
        }

        internal void CloseVersions()
        {
            CloudBrowserVM.FileVersionsOpenForFile = null;
        }

        private void RmsModel_DrmInitStateChanged(bool initialized)
        {
            // The problem flag is the inverse of the DRM init state: a false init shows the RMS
            // problem.
            CloudBrowserVM.HasRmsProblem = !initialized;
        }

        internal void ResetRmsError()
        {
            // Guards against being called before the view model exists.
            if (CloudBrowserVM != null)
            {
                CloudBrowserVM.HasRmsProblem = false;
            }
        }


        private void openFolder(FsDirectoryViewModel dir)
        {
            // Load failures are logged and swallowed, so a bad folder leaves the current listing
            // in place.
            try
            {
                LoadDirContentToVm(dir.RelPath);
            }
            catch (Exception ex)
            {
                CurrentUser.Global.Log(true, "Failed to load dir when openingsomething!!!", ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.Error);
            }
        }

        private async Task openFile(FsFileViewModel fsFile)
        {
            // For RMS tresors a file open is counted as RMS or non-RMS, and RMS documents also get
            // a per-extension metric from getRmsLog.
            if (CloudBrowserVM.IsRmsTresor)
            {
                UserSessionLogger.Instance.LogMetricAlways(fsFile.IsRmsDocument ? ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowserFileOpen_Rms : ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowserFileOpen_NonRms, false);
                if (fsFile.IsRmsDocument)
                    UserSessionLogger.Instance.LogMetricAlways(getRmsLog(fsFile, true), false);
            }
            if (IsSyncOnForThisTresor && MountedPath != null)
            {
                // A null answer from the selective-sync check counts as not ignored, so the file
                // is opened from the mounted sync folder.
                var selIgnoreCheck = checkSelectiveSyncIgnore(fsFile);
                if ((selIgnoreCheck ?? false) == false)
                {
                    openLocalFile(fsFile);
                }
                else //this file is ignored for selective sync so download it to a chosen dir, then open it!
                {
                    // If the non-synced opener reports false, the user is offered a normal
                    // download instead.
                    if (!FileOpener.OpenNonSyncedFile(fsFile.RelPath, tresor))
                    {
                        downloadFile(fsFile);
                    }
                }
            }
            else //non sync situation
            {
                if (!FileOpener.OpenNonSyncedFile(fsFile.RelPath, tresor))
                {
                    downloadFile(fsFile);
                }
            }
        }

        private async void openLocalFile(FsFileViewModel localFsEntry)
        {
            // Both null checks log and return without showing anything to the user.
            if (localFsEntry == null)
            {
                CurrentUser.Global.Log(true, "locFsEntry is null, impossible!!!!",WinguiErrorCodes.CloudBrowserError,LogSeverity.Error,null);
                return;
            }
            var path = Path.Combine(MountedPath, localFsEntry.RelPath);
            // GetDirectoryName gives an empty string, not null, for a bare name such as "a.txt",
            // so top-level files pass this check.
            var parentt = Path.GetDirectoryName(localFsEntry.RelPath);
            if (parentt == null)
            {
                CurrentUser.Global.Log(true, "parentt is null, impossible!!!!", WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, null);
                return;
            }
            // When the display name differs from the stored name, the local path uses the display
            // name in the same parent, e.g. RelPath "docs\a.txt" with GuiName "b.txt" becomes
            // MountedPath\docs\b.txt.
            if (localFsEntry.GuiName != localFsEntry.Name)
            {
                path = Path.Combine(MountedPath, Path.Combine(parentt, localFsEntry.GuiName));
            }
            // A missing local copy turns into a Yes/No question; Yes starts the download path, No
            // does nothing.
            if (!File.Exists(path))
            {
                var downloadInstead = await MessageBoxShows.ShowSomeQuestionDialogAsync(Properties.Resources.CloudBrowser_FileNotFoundInCloud_DownloadInstead, Properties.Resources.MessageBox_Yes, Properties.Resources.MessageBox_No, MessageBoxIconTypes.Warning);
                if (downloadInstead)
                    downloadFile(localFsEntry);
            }
            else
                FileOpener.OpenWithAssociatedProgram(path);
        }

        private void downloadFile(FsFileViewModel fsFile)
        {
            downloadMoreFiles(new List<FsEntryViewModel> { fsFile });
        }

        private void downloadMoreFiles(List<FsEntryViewModel> fsEntries)
        {
            // Only the first entry's name is used, to prefill the save dialog and to build the
            // path selected in Explorer afterwards.
            var fsFirstFile = fsEntries.First() as FsFileViewModel;
            string saveToTarget = null;
            bool isMultipleDownload = fsEntries.Count > 1;

            string filenameWithoutExtension, extension;

            try
            {
                // The split is at the first dot, so "report.final.pdf" gives name "report" and
                // extension ".final.pdf".
                if (CommonUtils.HasExtension(fsFirstFile.Name))
                {
                    filenameWithoutExtension = fsFirstFile.Name.Substring(0, fsFirstFile.Name.IndexOf('.'));
                    extension = fsFirstFile.Name.Substring(fsFirstFile.Name.IndexOf('.'));
                }
                else
                {
                    filenameWithoutExtension = fsFirstFile.Name;
                    extension = "";
                }
            }
            catch (Exception ex)
            {
                // The fallback splits at the last dot instead and rebuilds the extension with a
                // leading dot.
                filenameWithoutExtension = Path.GetFileNameWithoutExtension(fsFirstFile.Name);
                extension = "."+CommonUtils.GetTrueExtension(fsFirstFile.Name);
                CurrentUser.Global.Log(true, "Failed to provide filename and extension for a file called "+fsFirstFile.Name, ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.Error);
            }
            var saveToTargetFullOneFile = "";
            // Several entries go to a folder chooser starting at Downloads; cancelling returns
            // null and aborts without any download.
            if (isMultipleDownload)
            {
                try
                {
                    saveToTarget = CommonUtils.ChooseFolderPath(CommonUtils.DownloadsPath, App.Current.MainWindow);
                    if (saveToTarget == null) return;
                    // For multiple downloads the path to select afterwards is the chosen folder
                    // plus the first entry's name.
                    saveToTargetFullOneFile = Path.Combine(saveToTarget, fsFirstFile.Name);
                }
                catch (Exception ex)
                {
                    CurrentUser.Global.Log(true, "Cannot choose download target directory!!!!", ex,WinguiErrorCodes.CloudBrowserError, LogSeverity.Error);
                    return;
                }
            }
            else
            {
                try
                {
                    var saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Title = Properties.Resources.CloudBrowser_FileSave_SaveDialogHeader;
                    saveFileDialog.FileName = filenameWithoutExtension;
                    saveFileDialog.DefaultExt = extension;
                    saveFileDialog.OverwritePrompt = true;
                    saveFileDialog.Filter = "All Files (*.*)|*.*";
                    try
                    {
                        // InitialDirectory is set to Downloads only when no last path is stored or
                        // it contains one of the listed substrings; otherwise the dialog keeps its
                        // own default folder.
                        var lastPath = GetLastPathFromRegistry.GetLastPath("*");
                        if (lastPath == null || lastPath.ToLower().Contains("system32") || lastPath.ToLower().Contains("v0.8"))
                            saveFileDialog.InitialDirectory = CommonUtils.DownloadsPath;
                    }
                    catch (Exception ex)
                    {
                        CurrentUser.Global.Log(true, "Failed to get last path!!!!", ex,WinguiErrorCodes.CloudBrowserError, LogSeverity.Error);
                    }
                    
                    // Only a confirmed dialog continues: the full file path is kept for Explorer
                    // and its directory becomes the download target.
                    if (saveFileDialog.ShowDialog() == true)
                    {
                        saveToTarget = saveFileDialog.FileName;
                        saveToTargetFullOneFile = saveToTarget;
                        saveToTarget = Path.GetDirectoryName(saveToTarget);
                    }
                    else
                        return;
                }
                catch (Exception ex)
                {
                    CurrentUser.Global.Log(true, "Failed to choose target file to download from cloud browser!!!!", ex,WinguiErrorCodes.CloudBrowserError, LogSeverity.Error);
                    return;
                }
            }
            // Every entry is marked Downloading before the background work starts; the cast
            // assumes all entries here are files.
            foreach (var dlitem in fsEntries)
            {
                (dlitem as FsFileViewModel).Downloading = true;
                if (CloudBrowserVM.IsRmsTresor)
                    UserSessionLogger.Instance.LogMetricAlways(dlitem.IsRmsDocument ? ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowserFileDownload_Rms : ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowserFileDownload_NonRms, false);
            }

            AsyncExtension.CallALongRunningProcess(() =>
            {
                var toReturn = "";
                // The downloader receives relative paths, the target directory and the current
                // browsing item's path; only a true result sets the path returned to the GUI.
                var success = UploaderDownloader.DownloadFilesAndFolders(fsEntries.Select(x => x.RelPath).ToArray(), saveToTarget, actualBrowsingItem.Item.NameAndRelPath);
                if (success)
                    toReturn = saveToTargetFullOneFile;
                else CurrentUser.Global.Log(true, "Failed to download file, reason: " + success, WinguiErrorCodes.DownloadFileError, LogSeverity.Error);
                return toReturn;
            }, (filePath) =>
            {
                // After the view is destroyed the callback does nothing. On failure filePath is
                // the empty string passed to the Explorer helper.
                if (!isAlive) return;
                foreach (var fsEntry in fsEntries.ToArray())
                    if (fsEntry is FsFileViewModel) (fsEntry as FsFileViewModel).Downloading = false;
                CommonUtils.OpenExplorerAndSelectFile(filePath);
            }, () =>
            {
                // The failure callback only clears the Downloading flags, with no dialog.
                if (!isAlive) return;
                foreach (var fsEntry in fsEntries)
                    if (fsEntry is FsFileViewModel) (fsEntry as FsFileViewModel).Downloading = false;
            });
        }

        private ExtendedMetricsType getRmsLog(FsFileViewModel fsFileViewModel, bool isOpen)
        {
            // Maps the true extension to a metric, e.g. "report.docx" gives the Docx metric and
            // "scan.pdf" falls through to Other.
            switch (CommonUtils.GetTrueExtension(fsFileViewModel.Name))
            {
                case "doc":
                    return ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowser_Access_Doc;
                case "docx":
                    return ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowser_Access_Docx;
                case "xls":
                    return ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowser_Access_Xls;
                case "xlsx":
                    return ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowser_Access_Xlsx;
                case "ppt":
                    return ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowser_Access_Ppt;
                case "pptx":
                    return ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowser_Access_Pptx;
                case "ppdf":
                    return ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowser_Access_Ppdf;
                default:
                    return ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowser_Access_Other;
            }
        }

        private async void deleteFiles(FsEntryViewModel[] fsFiles)
        {
            // A single selected folder goes to the folder delete flow with its own confirmation.
            if (fsFiles.Length == 1 && fsFiles[0] is FsDirectoryViewModel)
            {
                deleteFolder(fsFiles[0] as FsDirectoryViewModel);
                return;
            }
            // Any folder in a multi-selection makes this method return silently; mixed selections
            // are handled by deleteFilesAndFolders.
            if (fsFiles.Any(x => x is FsDirectoryViewModel))
            {
                return;
            }

            if (fsFiles.Length == 1)
            {
                // The confirmation text replaces each hyphen-minus in the formatted message with a
                // Unicode minus sign.
                if (!await MessageBoxShows.ShowSomeQuestionDialogAsync(Smart.Format(Properties.Resources.CloudBrowser_FileDelete_Confirm, fsFiles[0].Name).Replace('-', '−'),
                    Properties.Resources.MessageBox_Delete, Properties.Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, "")) return;
            }
            else
            {
                if (!await MessageBoxShows.ShowSomeQuestionDialogAsync(Smart.Format(Properties.Resources.CloudBrowser_FileDelete_ConfirmMultiple, fsFiles.Length),
                    Properties.Resources.MessageBox_Delete, Properties.Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, "")) return;
            }
            try
            {
                // If an open version view shows a file with a deleted name, the versions flag is
                // cleared; matching is by name only, so a same-named file in another folder also
                // clears it. Any exception here is ignored so deletion goes on.
                if (versionModel != null && versionModel.VersionActivityVM != null)
                {
                    if (fsFiles.Any(x => x.Name == versionModel.VersionActivityVM.FileName))
                        CloseVersions();
                }
            }
            catch
            {}
            Action act = () =>
            {
                this.DoTaskAsync(() =>
                {
                    // The starting value is an error, so an empty array reports failure; otherwise
                    // the result is the value of the last DeleteFile call in the loop.
                    var ret = WinZenlavoError.CreateUnknownError("Not initialized.");
                    foreach (FsFileViewModel fsFile in fsFiles)
                    {
                        // Each file is flagged Downloading while its delete runs, reusing the busy
                        // flag as a progress marker.
                        fsFile.Downloading = true;
                        ret = UploaderDownloader.DeleteFile(fsFile.RelPath);
                    }
                    return ret;
                }, success =>
                {
                    if (success.IsError) RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.CloudBrowser_FileDelete_UnknownError, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false, ""));
                    // The listing is refreshed only on success and only while the model is alive;
                    // an error shows a dialog without refresh.
                    if (isAlive && !success.IsError) refreshCurrentDirectory();
                });
            };
            act();
        }

        private async void deleteFilesAndFolders(List<FsEntryViewModel> itemVms)
        {
            if (!await MessageBoxShows.ShowSomeQuestionDialogAsync(Smart.Format(Properties.Resources.CloudBrowser_DeleteMoreItemsConfirm, itemVms.Count),
                Properties.Resources.MessageBox_Delete, Properties.Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, "")) return;
            Action act = () =>
            {
                this.DoTaskAsync(() =>
                {
                    // Each entry becomes a pair of its relative path and whether it is a
                    // directory, and the whole list goes to the uploader in one call.
                    var tuples = new List<Tuple<string, bool>>();
                    foreach (var item in itemVms)
                        tuples.Add(new Tuple<string, bool>(item.RelPath, item is FsDirectoryViewModel));

                    return UploaderDownloader.DeleteFilesAndDirectories(tuples);
                }, success =>
                {
                    // Only failure is reported here; success triggers no refresh in this method.
                    if (success.IsError) RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.CloudBrowser_DirectoryDelete_UnknownError, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, ""));
                });
            };
            act();
        }

        private async void deleteFolder(FsDirectoryViewModel dirVm)
        {
            // Uses the same file delete confirmation text, with the folder name in it.
            var fit = await MessageBoxShows.ShowSomeQuestionDialogAsync(Smart.Format(Properties.Resources.CloudBrowser_FileDelete_Confirm, dirVm.Name).Replace('-', '−'),
                Properties.Resources.MessageBox_Delete, Properties.Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, "");
            if (!fit) return;
            Action act = () =>
            {
                this.DoTaskAsync(() => UploaderDownloader.DeleteDirectory(dirVm.RelPath), success =>
                {
                    if (success.IsError) RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.CloudBrowser_DirectoryDelete_UnknownError, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, ""));
                    if (isAlive && !success.IsError)
                    {
                        // A substring test decides whether the current browsing path lies inside
                        // the deleted folder, e.g. browsing "a\b\c" after deleting "a\b".
                        if (actualBrowsingItem.Item.NameAndRelPath.Contains(dirVm.RelPath))
                        {
                            TreeItem<CloudModelItemData> ti = null;
                            try
                            {
                                // Lookup failures leave ti null, so the parent listing is simply
                                // not loaded.
                                ti = searchForTreeItem(Path.GetDirectoryName(dirVm.RelPath));
                            }
                            catch
                            {
                            }
                            if (ti != null)
                                RunOnGui(() => LoadDirContentToVm(ti.Item.NameAndRelPath, false));
                            // After loading the parent on the GUI thread, the task waits half a
                            // second before a forced refresh of the current directory.
                            Thread.Sleep(500);
                            refreshCurrentDirectory(true);
                        }
                        else
                        {
                            refreshCurrentDirectory();
                        }
                    }
                });
            };
            act();
        }

        #endregion

        #region Upload modifications

        public async Task CreateEncryptedLink(string fileRelPath)
        {
            // Formatted links are refreshed only when the share call returns a valid id.
            var sharedId = await EncryptedLinkManager.ShareFileInTresor(fileRelPath, TresorId, true);
            if (!sharedId.IsInvalid)
                await refreshFormattedLinks();
        }

        public async Task CreateEncryptedLink(FsFileViewModel fsFile)
        {
            // Convenience overload that shares by the view model's relative path.
            var relPath = fsFile.RelPath;
            await CreateEncryptedLink(relPath);
        }

        private async void uploadWithBrowse(bool isFolder)
        {
            if (CloudBrowserVM.IsRmsTresor)
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_DRM_CloudBrowserUpload, false);
            // The current folder path is captured before any dialog opens; the active window, if
            // any, owns the file chooser.
            var iDWeAreIn = actualBrowsingItem.Item.NameAndRelPath;
            var act = App.Current.Windows.Cast<Window>().SingleOrDefault(x => x.IsActive);
            var selFiles = new string[0];
            if (isFolder)
            {
                // The folder chooser returns one path or null, wrapped in a one-item array so the
                // check below catches a cancel.
                selFiles = new[] { CommonUtils.ChooseFolderPath(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), null, false) };
            }
            else
            {
                selFiles = CommonUtils.ChooseFilePaths(ContextEnvironment.OriginalDefaultTresorPath, act);
            }
            // Stops on no selection: a null array, an empty array, or a single empty or null path.
            if (selFiles == null || selFiles.Length == 0 || (selFiles.Length == 1 && string.IsNullOrEmpty(selFiles[0]))) return;

            // Any selected path that no longer exists as file or folder shows an error and cancels
            // the whole upload.
            if (selFiles.Any(x => !Directory.Exists(x) && !File.Exists(x)))
            {
                await MessageBoxShows.ShowUnknownErrorDialogAsync(Properties.Resources.EncryptedLinkErrorMessage_EarlyCheck_Nonexistent,
                    Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error,false,"");
                return;
            }
            await uploadTheDropped(selFiles);
        }

        private static async Task<string> getNewFolderName()
        {
            var fvm = new FolderCreatorViewModel();
            var fcWindow = new FolderCreator { DataContext = fvm, HostWindow = App.Current.MainWindow as IDialogHostWindow };
            var returnValue = await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogQuestionAsync(fcWindow);
            // Returns the typed folder name only when the dialog is confirmed; otherwise null.
            return returnValue.IsTrue() ? fvm.NewFolderName : null;
        }
        #endregion
    }
}
