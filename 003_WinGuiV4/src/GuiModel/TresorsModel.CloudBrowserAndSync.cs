/*
 * Builds cloud browser views for a tresor and hands them to the content switcher, turns a tresor's
 * sync on by mounting it and off by disconnecting it, and opens a tresor by name, by container id,
 * for file activity or for version history. The browser paths share one sequence: find the
 * TresorViewModel in mixedTresorDict, gather the sync and RMS flags, the unique id, the permission
 * and any sync controller, then build a CloudBrowserModel wired with callbacks into this class. A
 * CloudBrowser view is then bound to it and given a dispatcher and a selection delegate. The
 * tresor's uploader/downloader is subscribed to SyncStatusChanged once per tresor id, tracked in
 * subscribedCloudBrowsers. Mount and disconnect run through
 * AsyncExtension.CallALongRunningProcess, and their results come back in callbacks that update the
 * view model and show dialogs or toasts.
 */
using System.Linq;
using System.Windows;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using System;
using System.Linq.Expressions;
using System.Windows.Threading;
using System.Threading;
using System.Threading.Tasks;
using DotNetApiInterface;
using SmartFormat;
using WinGuiV4.Properties;
using WinGuiV4.Windows;
using TaskEx = System.Threading.Tasks.Task;
using Microsoft.Win32;
using DotNetApiInterface.Enums;
using System.IO;

namespace WinGuiV4.GuiModel
{
    public partial class TresorsModel : DestroyableTaskGuard, ISelectedContentHost
    {
        /// <summary>
        /// Returns false without unloading when the dictionary entry is not a TresorViewModel. The
        /// current content is unloaded before the IsNewTresor test, so a false result from that
        /// test leaves the content switcher unloaded. On success it returns true after the new
        /// browser has been switched in.
        /// </summary>
        internal async Task<bool> ShowCloudBrowserForTresor(string tresorName, IRuntimeId tresorId, bool rmsProblem, bool rmsPermNotSet, bool isDefaultTresorOpen = false, bool forceFastRefresh = false)
        {
            var syncOn = false;
            var rmsEna = false;
            if (mixedTresorDict[tresorId] is TresorViewModel tresVm) {
                syncOn = tresVm.IsSyncOn;
                rmsEna = tresVm.IsRmsEnabled;
            }
            else {
                return false;
            }

            HostModel.ContentSwitcher.UnloadContent(false, 10000); // 10sec timeout
            if (!tresVm.IsNewTresor) return false;

            // The unique id serves both as the key into drmCreatedTresors and as the uri given to
            // the browser model.
            var uri = await CurrentUser.TresorHolder.TresorDict[tresorId].GetUniqueId();
            try {
                // RMS is treated as enabled if either the view model reports it or the uri was
                // recorded in drmCreatedTresors, so a tresor created with DRM counts as protected
                // even before its view model shows it.
                if (!rmsEna && drmCreatedTresors.ContainsKey(uri)) {
                    rmsEna = true;
                }

                await UpdateTresorLinkInfo(tresVm);
            }
            catch (Exception ex) {
                // This should never fail as it's not core functionality. If it does, uri or key was null. This should never happen, but due to safety.
            }

            var myPermission = await CurrentUser.TresorHolder.TresorDict[tresorId].GetMyPermission();
            // The controller is null when no sync controller is registered for this id, and
            // CloudBrowserModel receives that null.
            var tresorController = HostModel.SyncModel.TresorControllers.ContainsKey(tresorId) ? HostModel.SyncModel.TresorControllers[tresorId] : null;

            // The lambdas route browser actions back into this class: RMS initialisation,
            // DisconnectTresorLong for disconnects, a connect-sync action, and removeProtection
            // for a relative folder path.
            var cloudBrowserModel = new CloudBrowserModel(CurrentUser, HostModel.EncryptedLinkManager,
                tresVm, tresorController, tresorName,
                CurrentUser.TresorHolder.TresorDict[tresorId], uri, syncOn, x =>
                {
                    HostModel.RmsModel.CheckAndInitRms(x, null, false);
                }, DisconnectTresorLong,
                HostModel.UpDownloadStore, rmsEna, myPermission, () =>
                {
                    // IsSyncOn is set to true before ConnectSyncCommand executes, so the flag
                    // changes at the moment the user asks for sync, not when the mount finishes.
                    tresVm.IsSyncOn = true;
                    TresorsVM.ConnectSyncCommand.Execute(mixedTresorDict[tresorId]);
                }, HostModel.MainWindowVM.GodMode, HostModel.RmsModel, folderRel =>
                {
                    removeProtection(tresVm, folderRel);
                }, HostModel.ContentSwitcher, rmsProblem, rmsPermNotSet);

            if (forceFastRefresh) {
                cloudBrowserModel.HackPushRefreshRate();
            }

            // The view model becomes the view's DataContext, and it gets a dispatcher wrapper for
            // the view's thread plus the view's SelectNthItem as its selection delegate; PreLoad
            // is called only after this wiring is in place.
            var cb = new CloudBrowser { DataContext = cloudBrowserModel.CloudBrowserVM };
            cloudBrowserModel.CloudBrowserVM.Dispatcher = new WpfEventDispatcher(cb.Dispatcher);
            cloudBrowserModel.CloudBrowserVM.SelectAnIndex = cb.SelectNthItem;
            cloudBrowserModel.PreLoad();

            // When no uploader/downloader exists, the failure is logged and the browser is still
            // shown, but it gets no sync status updates.
            var updo = HostModel.UpDownloadStore.GetUploaderDownloader(tresorId);
            if (updo == null)
            {
                CurrentUser.Global.Log(true, "Failed to get uploaderdownloader when showing cloud browser! Adhoc changes will not be visible.", WinguiErrorCodes.CloudBrowserError);
            }
            else
            {
                // subscribedCloudBrowsers keeps repeated opens of the same tresor from attaching
                // Updo_SyncStatusChanged more than once; the handler stays attached after the
                // browser is replaced.
                if (!subscribedCloudBrowsers.Contains(tresorId))
                {
                    updo.SyncStatusChanged += Updo_SyncStatusChanged;
                    subscribedCloudBrowsers.Add(tresorId);
                }
            }

            if (isDefaultTresorOpen)
            {
                // Delay selecting a file here so the user has the time to close the welcome modal overlay.
                new TaskEx(() =>
                {
                    Thread.Sleep(3000);
                    // The first item is selected through RunOnGui at ApplicationIdle because cb is
                    // a WPF control owned by the GUI thread.
                    RunOnGui(() =>
                    {
                        cb.SelectNthItem(0, false);
                    }, DispatcherPriority.ApplicationIdle);
                }).Start();
            }

            HostModel.MainWindowVM.IsTresorNeverSelected = false;
            HostModel.ContentSwitcher.SwitchContent(cloudBrowserModel, cb, tresorId);

            // With no selected tresor the comparison yields null, not false, so no event fires.
            // For example, selected "A" and shown "B" gives false and raises SelectionChanged for
            // B, while selected "B" gives true and raises nothing.
            if (TresorsVM.SelectedTresor?.Name.Equals(tresorName) == false)
            {
                SelectionChanged?.Invoke(mixedTresorDict[tresorId] as TresorViewModel);
            }
            
            return true;
        }

        /// <summary>
        /// Resolves the display name and the RMS broken/permission flags from the view model, then
        /// delegates; selectFirstFile becomes isDefaultTresorOpen. When isNewTresorShow is set, the
        /// list is re-sorted and scrolled to the tresor whatever the delegate returned.
        /// </summary>
        internal async Task<bool> ShowCloudBrowserForTresor(IRuntimeId tresorId, bool isNewTresorShow, bool selectFirstFile = false, bool forceFastRefresh = false)
        {
            var myTresor = CurrentUser.TresorHolder.TresorDict[tresorId];
            if (myTresor == null) return false;
            if (!(mixedTresorDict[tresorId] is TresorViewModel tresVm)) return false;

            var name = await myTresor.DisplayNameD;
            var val = await ShowCloudBrowserForTresor(name, tresorId, tresVm.IsRmsEnabledButBroken, tresVm.IsRmsEnabledButSettingPermission, selectFirstFile, forceFastRefresh);
            if (isNewTresorShow)
            {
                TresorsVM.ReSort();
                TresorsVM.ScrollToTresor?.Invoke(tresVm);
            }
            return val;
        }

        /// <summary>
        /// The folder icon step runs synchronously on the caller's thread, and the disconnect runs
        /// afterwards as a long-running process. The second callback handles a returned result, and
        /// the third clears the busy flag.
        /// </summary>
        private void turnSyncOffAsync(TresorViewModel tvm, bool alsoDeleteLocal, bool fromSyncOffToggle = false)
        {
            var localPath = tvm.Path;

            try
            {
                // A failure here is only logged, and the disconnect still proceeds.
                HostModel.ZenlavoOsManager.SetFolderTresorIcon(tvm.Path, true, true);
            }
            catch (Exception ex)
            {
                CurrentUser.Global.Log(true, "Failed to remove desktop ini before cleaning and unsyncing a tresor!", ex, WinguiErrorCodes.LocalError);
            }

            AsyncExtension.CallALongRunningProcess(() =>
            {
                // Starts as an unknown "NotInitialized" error and is replaced by
                // DisconnectTresorLong's result; each catch below returns its own error instead.
                var disconnectError = WinZenlavoError.CreateUnknownError("NotInitialized");

                // TurningSyncOnOff is set inside the long-running delegate and cleared by both the
                // result callback and the third callback.
                tvm.TurningSyncOnOff = true;

                try
                {
                    disconnectError = DisconnectTresorLong(tvm.Id, alsoDeleteLocal);
                }
                catch (IGarrimexError e)
                {
                    // An exception that is itself an IGarrimexError is returned unchanged as the
                    // result; any other exception is wrapped as an unknown error holding its text.
                    return e;
                }
                catch (Exception e)
                {
                    return WinZenlavoError.CreateUnknownError(e.ToString());
                }

                return disconnectError;
            }, ret =>
            {
                tvm.TurningSyncOnOff = false;
                // On an error result the flag is cleared but IsSyncOn stays true and no toast
                // appears; the toast is shown only when the call came from the sync-off toggle.
                if (!ret.IsError)
                {
                    if (fromSyncOffToggle)
                    {
                        ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_TresorSyncOff, tvm.Name), MessageBoxIconTypes.Success);
                    }

                    tvm.IsSyncOn = false;
                }
            }, () =>
            {
                tvm.TurningSyncOnOff = false;
            });
        }


        /// <summary>
        /// Returns null rather than a Task when the sync policy forbids syncing, so callers have to
        /// test for null before awaiting. Otherwise it returns the long-running mount task.
        /// </summary>
        private Task<IGarrimexError> ConnectTresorAsync(IRuntimeId tresorId, string path, bool fromDialog = false)
        {
            if (!Directory.Exists(path))
            {
                // This check can't hurt, mount will fail if the path doesn't exist.
                try
                {
                    Directory.CreateDirectory(path);
                    // The metric is logged only when the folder actually had to be created. If
                    // creation fails, the error is logged and the mount is still attempted.
                    UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_NewTresor_Location_FolderCreated);
                }
                catch (Exception e)
                {
                    CurrentUser.Global.Log(true, "Failed to create dir path when mounting tresor. ", e,
                        WinguiErrorCodes.LocalError);
                }
            }


            // When the Sync restriction entry is false, no mount happens. During registration the
            // dialog is suppressed, and otherwise the Basic subscription gets its own message.
            if(!CurrentUser.PolicyRestrictions[PolicyRestrictionType.Sync])
            {
                if (!HostModel.FromRegistration)
                {
                    RunOnGui(() =>
                    {
                        if (CurrentUser.Global.CloudInfo.GetSubscription() ==
                            SubscriptionType.Basic)
                        {
                            MessageBoxShows.ShowUnknownErrorDialog(Resources.SyncPolicy_CannotSyncBasicHeader,
                                Resources.MessageBox_OK, MessageBoxIconTypes.Error, false,
                                Resources.SyncPolicy_CannotSyncBasicBody);
                        }
                        else
                        {
                            MessageBoxShows.ShowUnknownErrorDialog(
                                Resources.SyncPolicy_CannotCreateSyncedTresorHeader, Resources.MessageBox_OK,
                                MessageBoxIconTypes.Error, false,
                                Resources.SyncPolicy_CannotCreateSyncedTresorBody);
                        }

                    }, DispatcherPriority.ApplicationIdle);
                }

                return null;
            }

            // The first mount result is returned directly unless it carries
            // TresorIsChildOfAnotherPath, and a success or any other error returns at once. In
            // that case paused syncs overlapping the path are disconnected and the mount is tried
            // a second time.
            return AsyncExtension.CallALongRunningProcess(() =>
            {

				try
				{
                    var returnVar = CurrentUser.TresorHolder.TresorDict[tresorId].Mount(CurrentUser.GlobalCanRunProvider, path);
                    if (returnVar.HasCausedByOrSame(GarrimexErrorCode.TresorIsChildOfAnotherPath.ToString()))
                    {
                        var pathValue = this.IsMountedPath(path);
                        //we know this path, see if we are okay to mount?
                        if (!CurrentUser.TresorHandler.CanMountPath(path, out var mps, out var otherTresorRuntimeId, out var tresorName).IsError)
                        {
                            // The paused-tresor fix runs only when CanMountPath reports no error,
                            // the path is not ready for mount, and IsMountedPath classifies the
                            // folder as an existing tresor.
                            if (mps != MountPathState.MountPathReadyForMount && pathValue == FolderTresorStates.ExistingTresor)
                            {
                                //paused sync mounted to the same path as this new sync as its somehow paused.
                                var tmp = HostModel.SyncModel.TresorControllers.Where((x) => x.Value.SyncPaused).ToArray();
                                foreach (var aTresor in tmp) {
                                    // Overlap means equal paths or one path hosting the other, so
                                    // IsHostDir is checked in both argument orders.
                                    if (CommonUtils.RelPathEquals(path, aTresor.Value.LocalPath) || 
                                        CommonUtils.IsHostDir(aTresor.Value.LocalPath, path) ||
                                        CommonUtils.IsHostDir(path, aTresor.Value.LocalPath))
                                    {
                                        this.DisconnectTresorLong(aTresor.Key, false);
                                        this.CurrentUser.Global.Log(
                                            true,
                                            "User wants to mount tresor to a paused-tresor place, running fix logic.",
                                            WinguiErrorCodes.LocalError);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return returnVar;
                    }

                    // The second mount runs even when no paused tresor matched, and its result,
                    // error or not, becomes the task's result.
                    return CurrentUser.TresorHolder.TresorDict[tresorId].Mount(CurrentUser.GlobalCanRunProvider, path);
                }
				catch (Exception e)
				{
					// Managed exceptions from either mount or from the fix logic are logged and
					// become an unknown "Mount fail" error.
					CurrentUser.Global.Log(true, "Mount tresor threw managed exception!!!", e, WinguiErrorCodes.LocalError);
					return WinZenlavoError.CreateUnknownError("Mount fail");
				}
            }, mountResult =>
            {
                // The result is handled on the GUI thread at ApplicationIdle because it updates
                // view models and shows dialogs.
                RunOnGui(() =>
                {
                    if (mountResult.IsError)
                    {
                        CurrentUser.Global.Log(true, "Connecting tresor failed: " + mountResult.ErrorString, WinguiErrorCodes.TresorError, LogSeverity.Error, mountResult);

                        TresorsVM.GetTresorById(tresorId);
                        HostModel.RaiseSyncStateChanged();

                        // DriveLetterTakenByAnother shows its own dialog and then falls through to
                        // the generic failure dialog as well. TresorIsChildOfAnotherPath returns
                        // after its dialog, so it skips the generic one.
                        if (mountResult.HasCausedByOrSame(GarrimexErrorCode.DriveLetterTakenByAnother.ToString()))
                        {
                            MessageBoxShows.ShowUnknownErrorDialog(Resources.Tresor_Mount_SamePath, Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                        }

                        if (mountResult.HasCausedByOrSame(GarrimexErrorCode.TresorIsChildOfAnotherPath.ToString()))
                        {
                            MessageBoxShows.ShowUnknownErrorDialog(Resources.Tresor_Mount_ChildPath, Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                            return;
                        }

                        MessageBoxShows.ShowUnknownErrorDialog(Resources.Tresor_Mount_Failed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                    }
                    else
                    {
                        // On success IsSyncOn is set to true, and the toast appears only for
                        // dialog-initiated connects.
                        var temp = TresorsVM.GetTresorById(tresorId);
						if (temp is TresorViewModel tvm)
						{
                            tvm.IsSyncOn = true;
						}
                        if (fromDialog)
                        {
                            ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_TresorSyncOn, temp.Name), MessageBoxIconTypes.Success);
                        }

                        // A mount outside the favourite tresor locations moves the default tresor
                        // path, and that new default is stored as the user's LastTresorBasePath.
                        if (!ContextEnvironment.IsFavoriteTresor(path))
                        {
                            ContextEnvironment.UpdateDefaultTresorPathFromMountPath(path);
                            CurrentUser.UserSpecificData.LastTresorBasePath = ContextEnvironment.DefaultTresorPath;
                        }

                        HostModel.RaiseSyncStateChanged();
                    }
                }, DispatcherPriority.ApplicationIdle);

            }, () =>
            {
                // This third callback only logs, so no dialog is shown and sync state is not
                // refreshed.
                CurrentUser.Global.Log(true, "Connecting tresor failed because of an exception.", WinguiErrorCodes.TresorError);
            });
        }

        /// <summary>
        /// Walks every tresor in turn, awaiting each unique id, and returns the first match; null
        /// entries are skipped, and null is returned when nothing matches.
        /// </summary>
        private async Task<TresorModel> GetTresorWithContainerId(string containerId)
        {
            foreach (var tresor in CurrentUser.TresorHolder.TresorDict)
            {
                var uniqueIdTask = tresor.Value?.GetUniqueId();
                if (uniqueIdTask != null && await uniqueIdTask == containerId) 
                {
                    return tresor.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Performs the same preparation as the name-based ShowCloudBrowserForTresor but does not
        /// unload content, test IsNewTresor or create a view. It returns null for a null or invalid
        /// id, or when the entry is missing or not a TresorViewModel.
        /// </summary>
        private async Task<CloudBrowserModel> CreateCloudBrowser(IRuntimeId tresorId)
        {
            if (tresorId == null || tresorId.IsInvalid) return null;

            var syncOn = false;
            var rmsEna = false;

            TresorViewModel tresVm = null;
            if (mixedTresorDict.ContainsKey(tresorId) && mixedTresorDict[tresorId] is TresorViewModel) {
                tresVm = mixedTresorDict[tresorId] as TresorViewModel;
                syncOn = tresVm.IsSyncOn;
                rmsEna = tresVm.IsRmsEnabled;
            }
            else {
                return null;
            }

            var uri = await CurrentUser.TresorHolder.TresorDict[tresorId].GetUniqueId();
            try
            {
                if (!rmsEna && drmCreatedTresors.ContainsKey(uri))
                {
                    rmsEna = true;
                }

                await UpdateTresorLinkInfo(tresVm);
            }
            catch (Exception ex)
            {
            // This should never fail as it's not core functionality. If it does, uri or key was null. This should never happen, but due to safety.
            }

            var myPermission = await CurrentUser.TresorHolder.TresorDict[tresorId].GetMyPermission();
            var tresorController = HostModel.SyncModel.TresorControllers.ContainsKey(tresorId) ? HostModel.SyncModel.TresorControllers[tresorId] : null;

            return new CloudBrowserModel(CurrentUser, HostModel.EncryptedLinkManager,
                (TresorViewModel)mixedTresorDict[tresorId], tresorController, mixedTresorDict[tresorId].Name,
                CurrentUser.TresorHolder.TresorDict[tresorId], uri, syncOn, x =>
                {
                    HostModel.RmsModel.CheckAndInitRms(x, null, false);
                }, DisconnectTresorLong,
                HostModel.UpDownloadStore, rmsEna, myPermission, () =>
                {
                    tresVm.IsSyncOn = true;
                    TresorsVM.ConnectSyncCommand.Execute(mixedTresorDict[tresorId]);
                }, HostModel.MainWindowVM.GodMode, HostModel.RmsModel, folderRel =>
                {
                    removeProtection(tresVm, folderRel);
                }, HostModel.ContentSwitcher, (mixedTresorDict[tresorId] as TresorViewModel).IsRmsEnabledButBroken, (mixedTresorDict[tresorId] as TresorViewModel).IsRmsEnabledButSettingPermission);
        }

        /// <summary>
        /// Returns null when no tresor has the name or the browser cannot be created. It returns
        /// FileType.Tresor for an empty relPath, and otherwise the type reported for relPath, which
        /// may be null.
        /// </summary>
        internal async Task<FileType?> OpenZenlavoPath(string tresorName, string relPath)
        {
            // The first entry whose name matches wins. With no match, FirstOrDefault yields a
            // default pair whose null Value fails the type test below.
            var parTresor = mixedTresorDict.FirstOrDefault(x => x.Value.Name.Equals(tresorName));
            if (!(parTresor.Value is TresorViewModel)) return null;
            
            try
            {
                IRuntimeId tresorId = parTresor.Key;
                // Both fields stay set while the tresor is selected and the browser is built; the
                // finally block clears them on every return path, including exceptions.
                this.tresorIdToExecuteZenlavoPathOn = tresorId;
                executingZenlavoPathCommand = true;

                TresorsVM.SelectedTresor = parTresor.Value;
                // For an empty path the tresor is selected but no browser is created or switched
                // in here.
                if (string.IsNullOrEmpty(relPath)) // Just open the tresor
                    return FileType.Tresor;

                var cbModel = await CreateCloudBrowser(tresorId);
                if (cbModel == null) return null;

                var fileType = await cbModel.GetRelPathType(relPath);

                var cb = new CloudBrowser { DataContext = cbModel.CloudBrowserVM };
                cbModel.CloudBrowserVM.Dispatcher = new WpfEventDispatcher(cb.Dispatcher);
                cbModel.CloudBrowserVM.SelectAnIndex = cb.SelectNthItem;

                // Files and paths of unknown type open their parent folder with relPath as the
                // item to select, while directories are opened themselves. For example,
                // "Docs/a.txt" navigates to "Docs" and targets "Docs/a.txt".
                if (fileType == FileType.File || fileType == null) cbModel.NavigateToInnerRelPath(Path.GetDirectoryName(relPath), true, relPath);
                else cbModel.NavigateToInnerRelPath(relPath, true, relPath);

                var updo = HostModel.UpDownloadStore.GetUploaderDownloader(tresorId);
                if (updo == null)
                {
                    CurrentUser.Global.Log(true, "Failed to get uploaderdownloader when showing cloud browser! Adhoc changes will not be visible.", WinguiErrorCodes.CloudBrowserError);
                }
                else
                {
                    if (!subscribedCloudBrowsers.Contains(tresorId))
                    {
                        updo.SyncStatusChanged += Updo_SyncStatusChanged;
                        subscribedCloudBrowsers.Add(tresorId);
                    }
                }

                HostModel.MainWindowVM.IsTresorNeverSelected = false;
                HostModel.ContentSwitcher.SwitchContent(cbModel, cb, tresorId);
                SelectionChanged?.Invoke(mixedTresorDict[tresorId] as TresorViewModel);
                TresorsVM.ScrollToTresorId(tresorId);

                return fileType;
            }
            finally
            {
                tresorIdToExecuteZenlavoPathOn = null;
                executingZenlavoPathCommand = false;
            }
        }

        /// <summary>
        /// Resolves the container id to a tresor and reuses the name-based lookup, so when two
        /// tresors share a display name the first name match is the one opened.
        /// </summary>
        internal async Task<FileType?> OpenZenlavoPathWithContainerId(string containerId, string relPath)
        {
            var tresor = await GetTresorWithContainerId(containerId);
            if (tresor == null) return null;

            return await OpenZenlavoPath(tresor.DisplayName, relPath);
        }

        /// <summary>
        /// An empty relPath falls back to showing the whole tresor with list re-sort and scroll.
        /// Otherwise the browser opens on the parent folder of relPath, and after the switch it can
        /// open versions or sharing for that item.
        /// </summary>
        async internal Task ShowFileActivityForTresorAndFile(IRuntimeId tresorId, string relPath, bool openVersions, bool openShare, FileType type)
        {
            if (string.IsNullOrEmpty(relPath))
            {
                await ShowCloudBrowserForTresor(tresorId, true);
                return;
            }

            var cbModel = await CreateCloudBrowser(tresorId);
            if (cbModel == null) return;

            var cb = new CloudBrowser { DataContext = cbModel.CloudBrowserVM };
            cbModel.CloudBrowserVM.Dispatcher = new WpfEventDispatcher(cb.Dispatcher);
            cbModel.CloudBrowserVM.SelectAnIndex = cb.SelectNthItem;

            cbModel.NavigateToInnerRelPath(Path.GetDirectoryName(relPath), true, relPath);

            var updo = HostModel.UpDownloadStore.GetUploaderDownloader(tresorId);
            if (updo == null)
            {
                CurrentUser.Global.Log(true, "Failed to get uploaderdownloader when showing cloud browser! Adhoc changes will not be visible.", WinguiErrorCodes.CloudBrowserError);
            }
            else
            {
                if (!subscribedCloudBrowsers.Contains(tresorId))
                {
                    updo.SyncStatusChanged += Updo_SyncStatusChanged;
                    subscribedCloudBrowsers.Add(tresorId);
                }
            }

            HostModel.MainWindowVM.IsTresorNeverSelected = false;
            HostModel.ContentSwitcher.SwitchContent(cbModel, cb, tresorId);
            SelectionChanged?.Invoke(mixedTresorDict[tresorId] as TresorViewModel);
            TresorsVM.ScrollToTresorId(tresorId);

            // GetDirectoryName returns null when relPath denotes a root. In that case the browser
            // is shown but neither versions nor sharing is opened.
            if (Path.GetDirectoryName(relPath) == null) return;
            // openVersions takes precedence over openShare. For sharing, directories use
            // ShareFolder and every other type gets an encrypted link.
            if (openVersions)
            {
                cbModel.SeeVersions(tresorId, relPath);
            }
            else if (openShare)
            {
                if (type == FileType.Directory)
                {
                    cbModel.ShareFolder(relPath);
                }
                else
                {
                    cbModel.CreateEncryptedLink(relPath);
                }
            }
        }

        /// <summary>
        /// The model is initialised before the window exists, and its dispatcher is set before the
        /// first history load runs. The model is destroyed only after the modal dialog's task
        /// completes.
        /// </summary>
        async internal Task SeeVersionsForFile(IRuntimeId tresorId, string fileRelPath)
        {
            var tresorModel = CurrentUser.TresorHolder.TresorDict[tresorId];
            var versionModel = new VersionActivityModel(CurrentUser, fileRelPath, tresorModel, CurrentUser.UserHandler.GetEmail());
            await versionModel.Initialize();

            // The main window doubles as the dialog host both for the window's HostWindow and for
            // showing it modally.
            var versionWindow = new ActivityWallWindow { DataContext = versionModel.VersionActivityVM, HostWindow = App.Current.MainWindow as IDialogHostWindow };
            versionModel.VersionActivityVM.Dispatcher = new WpfEventDispatcher(versionWindow.Dispatcher);
            SelectionChanged?.Invoke(mixedTresorDict[tresorId] as TresorViewModel);

            versionModel.VersionActivityVM.LoadSomeHistoryCommand.Execute(this);
            await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(versionWindow);
            await versionModel.DestroyAsync();
        }

        internal void CloseVersionsForFile()
        {}
    }
}
