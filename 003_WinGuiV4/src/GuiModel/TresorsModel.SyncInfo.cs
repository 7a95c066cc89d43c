/*
 * Refreshes one tresor's sync display from its sync controller and feeds its counts into the main
 * window's overall sync state. UpdateViewModelInfo first gathers a snapshot (sync statistics plus
 * invalid relative paths) through AsyncExtension.CallALongRunningProcess. Its completion callback
 * then applies that snapshot on the GUI dispatcher at ApplicationIdle priority. Locals declared
 * before the call carry the controller, its sync info holder and the network-drive state from the
 * gathering step to the applying step. The applying step updates the TresorViewModel held in
 * mixedTresorDict, disposes the snapshot's locked entries, then recomputes the main window's sync
 * flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Threading;
using WinGuiV4.ViewModel;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.GuiModel
{
    public partial class TresorsModel : DestroyableTaskGuard, ISelectedContentHost
    {
        /// <summary>
        /// Any null snapshot ends the refresh without touching the view model, so the tresor keeps
        /// whatever it showed until the next call.
        /// </summary>
        internal void UpdateViewModelInfo(IRuntimeId tresorId)
        {
            // These are set by the gathering lambda and read by the completion lambda. They stay
            // null when gathering exits early, and the completion lambda checks for that at its
            // start.
            ZenlavoModel.SyncTresorHandler tresorController = null;
            TresorSyncInfo tresorSyncInfoHolder = null;
            bool isNetwork = false;
            DateTime lastSync = DateTime.MinValue;
            Utilities.AsyncExtension.CallALongRunningProcess<Tuple<ASyncStats, SortedSet<InvalidRelPath>>>(
            () =>
            {
                // Without the sync model or the tresor dictionary there is nothing to read or
                // update, so a null result makes the completion step return at once.
                if (HostModel.SyncModel == null || mixedTresorDict == null)
                {
                    return null;
                }

                // A tresor with no sync controller is not refreshed; instead its share of the
                // overall sync totals is removed, queued on the GUI at idle priority.
                if (!HostModel.SyncModel.TresorControllers.ContainsKey(tresorId))
                {
                    RunOnGui(() => HostModel.MainWindowVM.OverallSyncInfo.RemoveSyncBasedOnTresor(tresorId), DispatcherPriority.ApplicationIdle);
                    return null;
                }

                tresorController = HostModel.SyncModel.TresorControllers[tresorId];
                tresorSyncInfoHolder = tresorController.SyncInfo;
                Tuple<ASyncStats, SortedSet<InvalidRelPath>> retVal = null;
                try
                {
                    // A controller whose tresor has no owned data yields no snapshot.
                    if (tresorController.TresorController == null || tresorController.TresorController.GetOwnedData() == null)
                    {
                        return null;
                    }
                    var tresorSyncInfo = tresorController.TresorController.GetSyncStats(10,10);
                    // Network-drive state and last sync time are captured here, so the GUI step
                    // can show them without going back to the controller.
                    isNetwork = tresorController.IsOnNetworkDrive;
                    if (isNetwork)
                        lastSync = tresorController.LastSyncTime;


                    SortedSet<InvalidRelPath> invalidRelPaths = null;
                    // The sync state map is disposed as soon as the invalid path list has been
                    // read under its read lock, so only the resulting sorted set outlives this
                    // block.
                    using (var ownsyncMap = tresorController.TresorController.GetSyncStateMap())
                        invalidRelPaths = ownsyncMap.ReadLockAction(rl => rl.GetInvalidRelPathList()).Items;


                    retVal = new Tuple<ASyncStats, SortedSet<InvalidRelPath>>(tresorSyncInfo, invalidRelPaths);
                }
                catch
                {
                    // Any exception while gathering is swallowed and treated like missing data, so
                    // the display keeps its previous state.
                    return null;
                }
                return retVal;
            },
            (Tuple<ASyncStats, SortedSet<InvalidRelPath>> tresorSyncInfos) =>
            {
                var tresorSyncInfo = tresorSyncInfos?.Item1;
                var invalidRelPaths = tresorSyncInfos?.Item2;
                // This check also catches the early exits above, because each of them left the
                // snapshot or the shared locals null.
                if (tresorSyncInfo == null || tresorController == null || tresorSyncInfoHolder == null)
                {
                    return;
                }


                // All view model writes happen inside this dispatcher callback. The counters
                // declared here feed the overall sync totals after the finally block, and they
                // stay zero when sync is off for the tresor.
                RunOnGui(async () =>
                {

                    long uploadingFiles = 0;
                    long downloadingFiles = 0;
                    bool beforesyncTresor = false;
                    long indexingAndResolvingEntries = 0;
                    List<SyncingFile> networkEntries = new List<SyncingFile>();

                    try
                    {
                        if (tresorSyncInfo == null)
                        {
                            return;
                        }

                        // With sync switched off, the tresor shows the default icon, zero counts,
                        // Idle status and no warning.
                        if (mixedTresorDict.ContainsKey(tresorId) && mixedTresorDict[tresorId] is TresorViewModel && !(mixedTresorDict[tresorId] as TresorViewModel).IsSyncOn)
                        {

                            ((TresorViewModel)mixedTresorDict[tresorId]).IconType = TresorIconTypes.Default;
                            var guiSyncableTresor = (((TresorViewModel)mixedTresorDict[tresorId]));
                            ((TresorViewModel)mixedTresorDict[tresorId]).UploadingAndEncryptingEntries = ((TresorViewModel)mixedTresorDict[tresorId]).IndexingEntries = ((TresorViewModel)mixedTresorDict[tresorId]).ResolvingChangedEntries = ((TresorViewModel)mixedTresorDict[tresorId]).DownloadingAndDecryptingEntries = 0;
                            ((TresorViewModel)mixedTresorDict[tresorId]).TresorSyncStatus = SyncStatus.Idle;
                            ((TresorViewModel)mixedTresorDict[tresorId]).InWarning = false;
                        }

                        // Only a TresorViewModel with sync on gets the detailed update. Any other
                        // entry still reaches the disposal and the overall update below, with zero
                        // counts.
                        if (mixedTresorDict.ContainsKey(tresorId) && mixedTresorDict[tresorId] is TresorViewModel && (mixedTresorDict[tresorId] as TresorViewModel).IsSyncOn)
                        {

                            // Directories and files are summed: 2 downloading directories and 3
                            // downloading files give 5. Unresolved URI hints count with indexing,
                            // so 4 indexing entries plus 1 hint give 5 indexing-and-resolving
                            // entries.
                            downloadingFiles += tresorSyncInfo.DownloadingDirCount + tresorSyncInfo.DownloadingFileCount;
                            uploadingFiles += tresorSyncInfo.UploadingDirCount + tresorSyncInfo.UploadingFileCount;
                            indexingAndResolvingEntries += tresorSyncInfo.IndexingDirCount + tresorSyncInfo.IndexingFileCount
                                                                + tresorSyncInfo.UnresolvedUriHintCount;
                            // Each network syncing entry is read under its read lock and copied
                            // into a SyncingFile with its path and progress. The copy keeps the
                            // list usable after the finally block disposes the entries.
                            foreach (var file in tresorSyncInfo.NetworkSyncingFiles)
                            {
                                await file.Value.ReadLockActionAsync(rL =>
                                {
                                    networkEntries.Add(new SyncingFile(rL.Data.RelPath, rL.Progress));
                                });
                            }

                            TresorViewModel guiSyncableTresor = (mixedTresorDict[tresorId] as TresorViewModel);

                            // The tresor's view model gets resolving and indexing as separate
                            // numbers, whereas the overall totals receive them combined.
                            guiSyncableTresor.ResolvingChangedEntries = tresorSyncInfo.UnresolvedUriHintCount;
                            guiSyncableTresor.DownloadingAndDecryptingEntries = tresorSyncInfo.DownloadingDirCount + tresorSyncInfo.DownloadingFileCount;
                            guiSyncableTresor.IndexingEntries = tresorSyncInfo.IndexingDirCount + tresorSyncInfo.IndexingFileCount;
                            guiSyncableTresor.UploadingAndEncryptingEntries = tresorSyncInfo.UploadingDirCount + tresorSyncInfo.UploadingFileCount;
                            if (isNetwork)
                            {
                                guiSyncableTresor.LastNetworkSyncTime = lastSync;
                            }
                            guiSyncableTresor.TresorSyncStatus = tresorSyncInfoHolder.SyncStatus;

                            // Any status other than Idle or Syncing is reported to the overall
                            // totals as a tresor that has not started syncing yet, while its icon
                            // stays default.
                            switch (guiSyncableTresor.TresorSyncStatus)
                            {
                                case SyncStatus.Idle:
                                    guiSyncableTresor.IconType = TresorIconTypes.Default;
                                    break;
                                case SyncStatus.Syncing:
                                    guiSyncableTresor.IconType = TresorIconTypes.Syncing;
                                    break;
                                default:
                                    beforesyncTresor = true;
                                    guiSyncableTresor.IconType = TresorIconTypes.Default;
                                    break;
                            }

                            // A paused controller overrides the status just set. The return leaves
                            // the whole GUI callback: the finally block still disposes the
                            // snapshot, but on this pass the error list is not rebuilt and the
                            // overall totals and main window flags are not updated.
                            if (tresorController.SyncPaused)
                            {
                                guiSyncableTresor.IconType = TresorIconTypes.Default;
                                guiSyncableTresor.TresorSyncStatus = SyncStatus.Paused;
                                return;
                            }

                            // The error list is rebuilt from scratch on every detailed pass. It is
                            // filled from finished-with-error directories, then
                            // finished-with-error files, then in-error files.
                            guiSyncableTresor.SyncErrorFiles.Clear();

                            foreach (var file in tresorSyncInfo.FinishedWithErrorDirs)
                            {

                                // Only entries whose error flag is set contribute; the error
                                // string is mapped to a GarrimexErrorCode and passed along with
                                // the entry's relative path.
                                var er = await file.Value.ReadLockActionAsync(rL =>
                                {
                                    if (rL.Data.Error.IsError == true)
                                    {
                                        var curError = rL.Data.Error;
                                        switch (curError.ErrorString.ToGarrimexErrorCode())
                                        {
                                            case GarrimexErrorCode.WhiteSpaceInPath:
                                            case GarrimexErrorCode.EntryRejected:
                                                break;
                                        }
                                        return new Tuple<GarrimexErrorCode, string>(curError.ErrorString.ToGarrimexErrorCode(), rL.Data.RelPath);
                                    }
                                    return null;
                                });

                                if (er != null)
                                {
                                    guiSyncableTresor.AddAnError(er.Item1, er.Item2);
                                }
                            }




                            foreach (var file in tresorSyncInfo.FinishedWithErrorFiles)
                            {


                                var er = await file.Value.ReadLockActionAsync(rL =>
                                {
                                    if (rL.Data.Error.IsError == true)
                                    {
                                        var curError = rL.Data.Error;
                                        switch (curError.ErrorString.ToGarrimexErrorCode())
                                        {
                                            case GarrimexErrorCode.ConflictingRequest:
                                                break;

                                            case GarrimexErrorCode.WhiteSpaceInPath:
                                            case GarrimexErrorCode.EntryRejected:
                                                break;
                                        }
                                        return new Tuple<GarrimexErrorCode, string>(curError.ErrorString.ToGarrimexErrorCode(), rL.Data.RelPath);
                                    }
                                    return null;
                                });

                                if (er != null)
                                {
                                    guiSyncableTresor.AddAnError(er.Item1, er.Item2);
                                }
                            }


                            foreach (var file in tresorSyncInfo.InErrorFiles)
                            {
                                var exInfo = await file.Value.ReadLockActionAsync(rL =>
                                {
                                    if (rL.Data.Error.IsError == true)
                                    {

                                        // In-error files pass the whole error object rather than a
                                        // mapped code.
                                        return new Tuple<IGarrimexError, string>(rL.Data.Error, rL.Data.RelPath);

                                    }
                                    return null;
                                });
                                if (exInfo != null)
                                {
                                    guiSyncableTresor.AddAnError(exInfo.Item1, exInfo.Item2);
                                }

                            }

                            // A single FileLocked error switches the overlay to Edit. With several
                            // errors the overlay is not set here, so it keeps its previous value
                            // unless a later check changes it.
                            if (guiSyncableTresor.SyncErrorFiles.Count > 0)
                            {
                                if (guiSyncableTresor.SyncErrorFiles.Count == 1 && guiSyncableTresor.SyncErrorFiles[0].ErrorCode == KnownSyncFilesInErrorTypes.FileLocked)
                                {
                                    guiSyncableTresor.Overlay = TresorIconOverlayTypes.Edit;
                                }

                                guiSyncableTresor.InWarning = true;
                            }
                            else
                            {
                                guiSyncableTresor.Overlay = TresorIconOverlayTypes.None;
                                guiSyncableTresor.InWarning = false;
                            }


                            // Records whether a missing local path was already reported, so that
                            // the disk sentinel check below does not add a second PathDoesNotExist
                            // entry.
                            bool pathnotfoundhandled = false;

                            try
                            {
                                // On a network drive, an existing folder gets a
                                // NetworkPathDetected error with a Warning overlay, and a missing
                                // folder gets PathDoesNotExist with an Alert overlay.
                                if (tresorController.IsOnNetworkDrive && Directory.Exists(tresorController.LocalPath))
                                {
                                    guiSyncableTresor.AddSpecificError(KnownSyncFilesInErrorTypes.NetworkPathDetected, GarrimexErrorCode.Aborted);
                                    guiSyncableTresor.Overlay = TresorIconOverlayTypes.Warning;
                                    guiSyncableTresor.InWarning = true;
                                }
                                else if (tresorController.IsOnNetworkDrive && !Directory.Exists(tresorController.LocalPath))
                                {
                                    guiSyncableTresor.AddSpecificError(KnownSyncFilesInErrorTypes.PathDoesNotExist, GarrimexErrorCode.Aborted);
                                    guiSyncableTresor.Overlay = TresorIconOverlayTypes.Alert;
                                    guiSyncableTresor.InWarning = true;
                                    pathnotfoundhandled = true;
                                }
                            }
                            catch (Exception ex)
                            {
                                CurrentUser.Global.Log(true, $"Failed to set network error on tresor!", ex, WinguiErrorCodes.LocalError, DotNetApiInterface.Enums.LogSeverity.Error);
                                guiSyncableTresor.AddSpecificError(KnownSyncFilesInErrorTypes.PathDoesNotExist, GarrimexErrorCode.Aborted);
                                guiSyncableTresor.Overlay = TresorIconOverlayTypes.Alert;
                                guiSyncableTresor.InWarning = true;
                                pathnotfoundhandled = true;
                            }




                            // A controller without a file system watcher whose local folder is
                            // gone is reported as missing. This check does not consult
                            // pathnotfoundhandled.
                            if (tresorController.FsWatcher == null && !Directory.Exists(tresorController.LocalPath))
                            {
                                guiSyncableTresor.AddSpecificError(KnownSyncFilesInErrorTypes.PathDoesNotExist, GarrimexErrorCode.Aborted);
                                guiSyncableTresor.Overlay = TresorIconOverlayTypes.Alert;
                                guiSyncableTresor.InWarning = true;
                                pathnotfoundhandled = true;
                            }

                            // Colliding paths set the Warning overlay; because this runs after the
                            // path checks, it replaces an Alert overlay set above. A null set
                            // counts as zero paths.
                            if ((invalidRelPaths?.Count ?? 0) > 0)
                            {
                                guiSyncableTresor.AddCollidingErrors(invalidRelPaths);
                                guiSyncableTresor.Overlay = TresorIconOverlayTypes.Warning;
                                guiSyncableTresor.InWarning = true;
                            }

                            // When the controller reports unsatisfied preconditions, the disk
                            // sentinel's Deleted and Full flags are copied under its state record
                            // lock. The sentinel is disposed before the flags are used.
                            if (tresorController.HasPreconditionsNotSatisfiedError)
                            {
                                bool dirDel = false, diskFull = false;

                                using (var ds = tresorController.TresorController.GetDiskSentinel())
                                {
                                    await ds.StateRecordActionAsync(wl =>
                                    {
                                        dirDel = wl.Data.Deleted;
                                        diskFull = wl.Data.Full;
                                    });
                                }

                                // A deleted folder is reported only if no earlier check already
                                // reported the path missing.
                                if (!pathnotfoundhandled && dirDel == true)
                                {
                                    guiSyncableTresor.AddSpecificError(KnownSyncFilesInErrorTypes.PathDoesNotExist, GarrimexErrorCode.Aborted);
                                    guiSyncableTresor.Overlay = TresorIconOverlayTypes.Alert;
                                    guiSyncableTresor.InWarning = true;

                                    pathnotfoundhandled = true;
                                }

                                // A full disk is reported only while the folder still exists. With
                                // Deleted and Full both true, only PathDoesNotExist is added.
                                if (!dirDel && diskFull == true)
                                {
                                    guiSyncableTresor.AddSpecificError(KnownSyncFilesInErrorTypes.DiskFull, GarrimexErrorCode.Aborted);
                                    guiSyncableTresor.Overlay = TresorIconOverlayTypes.Alert;
                                    guiSyncableTresor.InWarning = true;
                                }
                            }

                        }
                    }
                    finally
                    {
                        // The finally block runs on every exit of the try, including the paused
                        // return. It disposes each locked entry in all six snapshot collections
                        // and clears them, after the awaited reads above have finished with them.
                        if (tresorSyncInfo != null)
                        {
                            foreach (var di in tresorSyncInfo.FinishedWithErrorDirs) { di.Value.SafeDispose(); }
                            tresorSyncInfo.FinishedWithErrorDirs.Clear();
                            foreach (var di in tresorSyncInfo.FinishedWithErrorFiles) { di.Value.SafeDispose(); }
                            tresorSyncInfo.FinishedWithErrorFiles.Clear();

                            foreach (var di in tresorSyncInfo.InErrorDirs) { di.Value.SafeDispose(); }
                            tresorSyncInfo.InErrorDirs.Clear();
                            foreach (var di in tresorSyncInfo.InErrorFiles) { di.Value.SafeDispose(); }
                            tresorSyncInfo.InErrorFiles.Clear();

                            foreach (var di in tresorSyncInfo.NetworkSyncingDirs) { di.Value.SafeDispose(); }
                            tresorSyncInfo.NetworkSyncingDirs.Clear();
                            foreach (var di in tresorSyncInfo.NetworkSyncingFiles) { di.Value.SafeDispose(); }
                            tresorSyncInfo.NetworkSyncingFiles.Clear();
                        }

                    }


                    var vm = HostModel.MainWindowVM;

                    // The tresor's counts replace its previous share in the overall totals. The
                    // network entries list is filled only when sync is on.
                    vm.OverallSyncInfo.UpdateSyncBasedOnTresor(tresorId,
                        downloadingFiles,
                        uploadingFiles,
                        indexingAndResolvingEntries,
                        beforesyncTresor,
                        networkEntries);

                    // The overall syncing count is narrowed to int for the view model.
                    vm.CurrentlySyncingFileCount = (int)vm.OverallSyncInfo.SyncingFileCount;

                    // The flags follow the overall count. A count of 0 ends an ongoing sync, and a
                    // positive count with sync enabled starts one. A positive count with sync
                    // disabled, such as 4 files, is logged as an error and forced to 0, not in
                    // progress.
                    if (vm.SyncInProgress && vm.CurrentlySyncingFileCount == 0)
                        vm.SyncInProgress = false;
                    else if (vm.CurrentlySyncingFileCount > 0 && vm.IsSyncEnabled)
                        vm.SyncInProgress = true;
                    else if (vm.CurrentlySyncingFileCount > 0 && !vm.IsSyncEnabled)
                    {
                        CurrentUser.Global.Log(true, $"Sync in progress (syncing >0 files), but sync is disabled!", WinguiErrorCodes.SyncError, DotNetApiInterface.Enums.LogSeverity.Error);
                        vm.CurrentlySyncingFileCount = 0;
                        vm.SyncInProgress = false;
                    }


                    // Pending means sync is enabled, no files are syncing overall and this tresor
                    // still has entries being indexed or resolved; for example, 0 syncing and 3
                    // indexing gives pending.
                    vm.SyncPending = vm.IsSyncEnabled && vm.CurrentlySyncingFileCount == 0 && indexingAndResolvingEntries > 0;

                    // Keeps the pending and in-progress flags from both being set.
                    if (vm.SyncPending && vm.SyncInProgress)
                    {
                        vm.SyncPending = false;
                    }


                    // The status bar is cleared before listeners are told that the sync state
                    // changed.
                    vm.StatusBarText = "";

                    HostModel.RaiseSyncStateChanged();

                }, DispatcherPriority.ApplicationIdle);

            });
        }

        internal async Task ShowBusinessInvitationFake()
        {
        }

        internal async Task ShowSomethingQuestionFake()
        {
        }


        internal async Task ShowSomethingFake()
        {
        }

        /// <summary>
        /// The members window is opened first. Then the all-tresors view is selected, the name
        /// filter is cleared, and the tresor is selected and scrolled into view. The selection
        /// reads mixedTresorDict by indexer, so tresorId is expected to be a key there.
        /// </summary>
        internal void OpenShareScreen(IRuntimeId tresorId, string userEmail)
        {
            ShowMembersWindowForTresor(tresorId);
            HostModel.MainWindowVM.AllTresorsSelected = true;
            TresorsVM.TresorNameFilter = "";
            TresorsVM.SelectedTresor = mixedTresorDict[tresorId];
            TresorsVM.ScrollToTresorId(tresorId);
        }
    }
}
