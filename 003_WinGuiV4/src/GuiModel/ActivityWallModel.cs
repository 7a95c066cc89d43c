/*
 * Drives the activity wall for one tresor: it builds the activity view model, subscribes to the
 * core's activity-group set so inserted and deleted groups are mirrored onto the GUI thread, and
 * wires the view model's commands for exporting, opening, downloading, sharing and paging in older
 * history. After the constructor, InitializeActivityWallThen creates the core activity wall and
 * the commands, and StartLoadingActivitiesAsync loads today and then triggers the first history
 * page. Background work runs through the inherited DoTaskAsync and Guard, and view model changes
 * are posted back through RunOnGui. A shared loading flag and a stack of in-flight loads keep
 * history loads from overlapping and drive the loading indicator. BeforeStopEverything signals
 * every polling loop to stop, and Dispose releases the core objects.
 */
namespace WinGuiV4.GuiModel
{
    using DotNetApiInterface;
    using DotNetApiInterface.Enums;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Threading;
    using WinGuiV4.ZenlavoModel;
    using WinGuiV4.Utilities;
    using WinGuiV4.ViewModel;

    /// <summary>
    /// Derives from DestroyableTaskGuard, whose DoTaskAsync, Guard and GlobalCanRunProvider carry
    /// the core calls below; Refresh, Dispose and BeforeStopEverything override its hooks.
    /// </summary>
    public class ActivityWallModel : DestroyableTaskGuard
    {
        /// <summary>
        /// Starts unset and is set only by BeforeStopEverything; background loops poll it through
        /// checkSemaphoreToExit and abandon their work once it is set. Dispose releases it.
        /// </summary>
        private readonly ManualResetEventSlim ResetAnyTransaction;
        private TresorModel Tresor;
        internal ActivityWallViewModel ActivityWallVM { get; set; }
        public UserSpecificObjects CurrentUser { get; private set; }
        public IEncryptedLinkManager EncryptedLinkManager { get; set; }
        /// <summary>
        /// Group set read from the core wall; its insert and before-delete events are bound to
        /// newElementInserted and elementDeleted, and the returned connections are kept in the two
        /// fields below so they can be disconnected and disposed.
        /// </summary>
        private IConstSetWithEvent<AActivityGroup> activityGroupSet;
        private IConnection stateConnection;
        private IConnection stateConnectionDel;
        /// <summary>
        /// Created by InitializeActivityWallThen and stays null if the tresor is missing or
        /// creation throws; loadnetworkinner returns false in that case.
        /// </summary>
        private IActivityWallTransactions activityWall;
        private readonly FileOpener fileOpener;
        private readonly IRuntimeId tresorId;
        private readonly string mountPathOrNull;
        private readonly string tresorName;
        private readonly string currentUserEmail;
        private readonly Action<string> navigateToRelPath;
        private readonly List<GuiMemberData> fullUserList;
        /// <summary>
        /// Set once the core reports that no older history exists or that a group limit was hit;
        /// after that LoadSomeHistoryCommand does nothing, and nothing here resets it.
        /// </summary>
        private bool allHistoryLoaded;
        /// <summary>
        /// Holds atomicLoadingAllowed or atomicLoadingHistory and is changed only through
        /// Interlocked; LoadSomeHistoryCommand starts only when it swaps the value from allowed to
        /// loading.
        /// </summary>
        private int loadingHistoryFlag;
        private const int atomicLoadingAllowed = 0;
        private const int atomicLoadingHistory = 1;
        /// <summary>
        /// Width in days of each history request. It starts at 1 and the history loop raises it to
        /// 5, 20 or 50 once the window start passes 5, 30 and 100; it is never lowered, so later
        /// calls keep the widest value reached.
        /// </summary>
        private uint askDaysInterval = 1;
        /// <summary>
        /// Day offset where the next history request starts, counted so that 0 to 1 is the window
        /// loaded as today; it is set to the upper bound of the last window the core answered.
        /// </summary>
        private uint lastLoadedDay = 0;
        /// <summary>
        /// One entry per load in flight, pushed by history and today loads and popped when each
        /// ends. The values are never inspected, only the count: the indicator is switched off only
        /// when the stack is empty, and Refresh skips its work while it is not.
        /// </summary>
        private ConcurrentStack<int> loadingStack = new ConcurrentStack<int>();
        /// <summary>
        /// Marker pushed by loadnetworkinner; like atomicLoadingHistory it only adds to the stack's
        /// count.
        /// </summary>
        private const int TodayLoadCode = 2;
        /// <summary>
        /// Keeps Refresh from starting a second today-load while one it started is still running;
        /// cleared in that load's completion callback.
        /// </summary>
        private bool refreshing;
        /// <summary>
        /// Makes Dispose run once; a second call returns immediately.
        /// </summary>
        private bool disposing;
        public ActivityWallModel(
            UserSpecificObjects currentUser, IEncryptedLinkManager elManager,
            string tresName,
            IRuntimeId tresId,
            bool isSyncOn,
            Action<string> navToRelPath,
            FileOpener fileOpen,
            List<GuiMemberData> fullList,
            string mountPathIfMounted)
            : base(true)
        {
            // With a null user the constructor stops here, leaving ActivityWallVM,
            // ResetAnyTransaction and every other field null.
            if (currentUser == null)
                return;
            this.CurrentUser = currentUser;
            this.EncryptedLinkManager = elManager;
            this.fileOpener = fileOpen;
            this.tresorId = tresId;
            this.mountPathOrNull = mountPathIfMounted;
            this.tresorName = tresName;
            this.navigateToRelPath = navToRelPath;
            this.fullUserList = fullList;
            this.ResetAnyTransaction = new ManualResetEventSlim(false);

            ActivityWallVM = new ActivityWallViewModel();
            // Any failure leaves currentUserEmail null, and InitializeActivityWallThen then adds
            // no filtering users at all, because it requires a non-null email.
            try
            {
                currentUserEmail = CurrentUser.UserHandler.GetEmail();
            }
            catch { }
            this.loadingHistoryFlag = atomicLoadingAllowed;
            allHistoryLoaded = false;
            lastLoadedDay = 0;
            // The final argument is true for every subscription other than Business, as parsed
            // from the cloud info's subscription string.
            ActivityWallVM.InitializeActivityWall(tresorName, mountPathOrNull, navigateToRelPath, currentUserEmail, !CommonUtils.GetSubscriptionFromString(CurrentUser.Global.CloudInfo.SubscriptionInfo).Equals(SubscriptionType.Business));
        }

        /// <summary>
        /// Resolves the tresor, creates the core activity wall, subscribes to its group set, fills
        /// the user lists and then assigns the view model commands. Core failures are logged and
        /// not rethrown, so the commands are assigned even when activityWall stays null.
        /// </summary>
        public async Task InitializeActivityWallThen()
        {
            if (CurrentUser != null)
                Tresor = CurrentUser.TresorHolder.TresorDict[this.tresorId];
            else
                Tresor = null;

            if (Tresor != null)
            {
                try
                {
                    activityWall = Tresor.CreateActivityWall();
                    // The group set is taken inside the wall's read-lock callback, and the
                    // subscriptions below are made on the returned set.
                    activityGroupSet = await activityWall.ReadLockActionAsync(delegate(IConstActivityWall rl)
                    {
                        return rl.GetActivityGroups();
                    });
                    // Both connections are kept so BeforeStopEverything can disconnect them and
                    // Dispose can dispose them.
                    stateConnection = activityGroupSet.OnElementInserted(newElementInserted);
                    stateConnectionDel = activityGroupSet.BeforeElementDeleted(elementDeleted);
                }
                catch (IGarrimexError error)
                {
                    CurrentUser.Global.Log(true, "Core failed when CreateActivityWall, reason: " + error.ErrorString, WinguiErrorCodes.LocalError, LogSeverity.Error);
                    CurrentUser.Global.LogACoreError(error);
                }
                catch (Exception ex)
                {
                    CurrentUser.Global.Log(true, "Failed when CreateActivityWall.", ex, WinguiErrorCodes.LocalError, LogSeverity.Error);
                }
            }
            // EmailNames maps each listed email to its display name, and the filter list gets
            // every user except the current one. Each user is handled in its own try block, so an
            // exception for one user skips only that user.
            if (fullUserList != null)
            {
                foreach (var usr in fullUserList)
                {
                    try
                    {
                        ActivityWallVM.EmailNames.Add(usr.Email, usr.DisplayName);
                        if ((currentUserEmail != null) && (currentUserEmail != usr.Email))
                        {
                            ActivityWallVM.CustomAdd(new FilteringUser(usr.Email, usr.DisplayName));
                        }
                    }
                    catch { }
                }
            }

            // Lets the user choose a CSV target, exports the history on a long-running task and
            // opens the result. ExportingHistory stays true from here until the dialog is
            // cancelled or one of the completion callbacks below runs.
            ActivityWallVM.ExportCommand = new DelegateCommand((arg) =>
            {
                ActivityWallVM.ExportingHistory = true;
                Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
                sfd.Title = Properties.Resources.ActivityWall_ExportDialogTitle;
                sfd.FileName = tresorName + Properties.Resources.ActivityWall_ExportfileExtension;
                sfd.DefaultExt = "csv";
                sfd.OverwritePrompt = true;
                sfd.Filter = "All Files (*.*)|*.*";
                string saveToTarget = null;
                try
                {
                    // A remembered path that is null or contains system32 or v0.8, compared in
                    // lower case, is replaced by the Downloads folder; for any other path
                    // InitialDirectory is not set and the dialog keeps its own default.
                    var lastPath = ThirdParty.GetLastPathFromRegistry.GetLastPath("*");
                    if (lastPath == null || lastPath.ToLower().Contains("system32") || lastPath.ToLower().Contains(@"v0.8"))
                        sfd.InitialDirectory = CommonUtils.DownloadsPath;
                }
                catch (Exception ex) { CurrentUser.Global.Log(true, "Failed to get last path!!!!", ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.Error); }
                // ShowDialog returns a nullable bool; only true counts as a chosen file, and
                // cancel or close clears the busy flag and stops.
                var dialogOpenResult = sfd.ShowDialog();
                if (dialogOpenResult == true)
                {
                    saveToTarget = sfd.FileName;
                }
                else
                {
                    ActivityWallVM.ExportingHistory = false;
                    return;
                }
                AsyncExtension.CallALongRunningProcess<IGarrimexError>(() =>
                {
                    // Start of the export range: the maximum history interval back from now, plus
                    // one day. For example, with a 30-day interval the export covers from 29 days
                    // ago up to now.
                    var old = DateTime.Now - CurrentUser.Global.CloudInfo.MaximumHistoryInterval + TimeSpan.FromDays(1);
                    try
                    {
                        // Guard's result goes to the completion callback; a thrown core error is
                        // logged and returned instead, and any other exception becomes an
                        // unknown-error result, so both failure kinds reach the callback as error
                        // objects.
                        return Guard(() => activityWall.ExportIntervalHistory(GlobalCanRunProvider, ActivityWallExportFormat.Csv, old, DateTime.Now, saveToTarget));
                    }
                    catch (IGarrimexError err)
                    {
                        CurrentUser.Global.Log(true, "Failed to export history, core error: " + err.ErrorString, WinguiErrorCodes.ActivityWallError, LogSeverity.Error, err);
                        CurrentUser.Global.LogACoreError(err);
                        return err;
                    }
                    catch (Exception exc)
                    {
                        CurrentUser.Global.Log(true, "Failed to export history, managed exception!", exc, WinguiErrorCodes.ActivityWallError, LogSeverity.Error);
                        return WinZenlavoError.CreateUnknownError("Failed to export history, managed exception");
                    }

                }, (IGarrimexError result) =>
                {
                    // Runs after the export: success opens the written file with its associated
                    // program, and a failure to open shows the export-location message and is
                    // logged.
                    ActivityWallVM.ExportingHistory = false;
                    if (!result.IsError)
                    {
                        try
                        {
                            CommonUtils.ProcessStart(saveToTarget);
                        }
                        catch (System.ComponentModel.Win32Exception ex)
                        {
                            RunOnGui(() =>
                            {
                                MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.ActivityWall_ExportLocationOpenFailed, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                            });
                            CurrentUser.Global.Log(true, CommonUtils.Win32ExceptionToString(ex), WinguiErrorCodes.ActivityWallError, LogSeverity.Error, null);

                        }
                        catch (Exception ex)
                        {
                            RunOnGui(() =>
                            {
                                MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.ActivityWall_ExportLocationOpenFailed, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                            });
                            CurrentUser.Global.Log(true, "Failed to open after export history!", ex, WinguiErrorCodes.ActivityWallError, LogSeverity.Error);
                        }
                    }
                    else
                    {
                        // An IO error shows the failure dialog without logging; every other error
                        // shows the same dialog and is also logged.
                        var ec = result.ErrorString.ToGarrimexErrorCode();
                        if (ec == GarrimexErrorCode.ErrorIOError)
                        {
                            RunOnGui(() =>
                            {
                                MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.ActivityWall_FailedToExport, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                            });
                            return;
                        }
                        RunOnGui(() =>
                        {
                            MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.ActivityWall_FailedToExport, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                        });
                        CurrentUser.Global.Log(true, "Failed to export history, core error: " + result, WinguiErrorCodes.ActivityWallError, LogSeverity.Error);

                    }
                },
                () =>
                {
                    // This third callback also clears ExportingHistory, so the busy flag is reset
                    // on this path too.
                    ActivityWallVM.ExportingHistory = false;

                });
            });
            // The four file commands below share one filter: they act only on a
            // DetailedFileActivityViewModel with a non-empty relative path that is resolved, is a
            // file activity and is not a Modified action; anything else is ignored.
            ActivityWallVM.OpenInExplorerCommand = new DelegateCommand((arg) =>
            {
                DetailedFileActivityViewModel fA = arg as DetailedFileActivityViewModel;
                if (fA != null)
                {
                    if (string.IsNullOrEmpty(fA.FileRelPath) || fA.Unresolved ||
                        fA.ActivityActionType == ActivityAction.Modified || fA.ActivityCategoryType != ActivityCategory.File)
                        return;
                    // The path selected in Explorer is the tresor's full path joined with the
                    // file's relative path.
                    CommonUtils.OpenExplorerAndSelectFile(System.IO.Path.Combine(fA.TresorFullPath, fA.FileRelPath),true);
                }
            });
            ActivityWallVM.DownloadFileCommand = new DelegateCommand((arg) =>
            {
                DetailedFileActivityViewModel fA = arg as DetailedFileActivityViewModel;
                if (fA != null)
                {
                    if (string.IsNullOrEmpty(fA.FileRelPath) || fA.Unresolved ||
                        fA.ActivityActionType == ActivityAction.Modified || fA.ActivityCategoryType != ActivityCategory.File)
                        return;
                    // Downloads go through the file opener with the Tresor object, while
                    // OpenWithDriveCommand below passes only the tresor id.
                    fileOpener.DownloadFile(fA.FileRelPath, Tresor);
                }
            });
            ActivityWallVM.OpenWithDriveCommand = new DelegateCommand((arg) =>
            {
                DetailedFileActivityViewModel fA = arg as DetailedFileActivityViewModel;
                if (fA != null)
                {
                    if (string.IsNullOrEmpty(fA.FileRelPath) || fA.Unresolved ||
                        fA.ActivityActionType == ActivityAction.Modified || fA.ActivityCategoryType != ActivityCategory.File)
                        return;
                    fileOpener.OpenFile(fA.FileRelPath, this.tresorId);
                }
            });
            ActivityWallVM.OpenLocationCommand = new DelegateCommand((arg) =>
            {
                DetailedFileActivityViewModel fA = arg as DetailedFileActivityViewModel;
                if (fA != null)
                {
                    if (string.IsNullOrEmpty(fA.FileRelPath) || fA.Unresolved ||
                        fA.ActivityActionType == ActivityAction.Modified || fA.ActivityCategoryType != ActivityCategory.File)
                        return;
                    // When navigateToRelPath is null nothing happens.
                    navigateToRelPath?.Invoke(fA.FileRelPath);
                }
            });
            // Fills in the details of an expanded group. Only the activity array matching the
            // group's category is taken, so at most one of the five locals below is non-null, and
            // the GUI block refreshes the view model with that one. A group without an
            // AActivityGroup leaves all five null and nothing is refreshed.
            ActivityWallVM.ResolveCommand = new DelegateCommand((arg) =>
            {
                if ((!(arg is ActivityGroupViewModel)) || (Tresor == null))
                    return;

                ActivityGroupViewModel groupVM = arg as ActivityGroupViewModel;
                // The resolving flag is cleared and the group made visible before the arrays are
                // read.
                groupVM.ResolvingDetails = false;
                groupVM.IsNotHidden = true;
                AFileActivity[] resolvedFileActivities = (groupVM.ActivityCategoryType == ActivityCategory.File) ? ((groupVM.AActivityGroup != null) ? (groupVM.AActivityGroup.FileActivities) : (null)) : (null);
                APermissionActivity[] resolvedPermissionActivities = (groupVM.ActivityCategoryType == ActivityCategory.Permission) ? ((groupVM.AActivityGroup != null) ? (groupVM.AActivityGroup.PermissionActivities) : (null)) : (null);
                AEncryptedLinkActivity[] resolvedEncryptedLinkActivities = (groupVM.ActivityCategoryType == ActivityCategory.EncryptedLink) ? ((groupVM.AActivityGroup != null) ? (groupVM.AActivityGroup.EncryptedLinkActivities) : (null)) : (null);
                AInvitationLinkActivity[] resolvedInvitationLinkActivities = (groupVM.ActivityCategoryType == ActivityCategory.InvitationLink) ? ((groupVM.AActivityGroup != null) ? (groupVM.AActivityGroup.InvitationLinkActivities) : (null)) : (null);
                ALiveLinkActivity[] resolvedLiveLinkActivities = (groupVM.ActivityCategoryType == ActivityCategory.LiveLink) ? ((groupVM.AActivityGroup != null) ? (groupVM.AActivityGroup.LiveLinkActivities) : (null)) : (null);
                // Stops once BeforeStopEverything has run, so a stopping wall queues no refresh.
                if (checkSemaphoreToExit())
                { return; }
                RunOnGui(() =>
                {
                    if (resolvedPermissionActivities != null)
                    {
                        groupVM.RefreshResolvedActivities(resolvedPermissionActivities);
                    }
                    else if (resolvedFileActivities != null)
                    {
                        groupVM.RefreshResolvedActivities(resolvedFileActivities);
                    }
                    else if (resolvedEncryptedLinkActivities != null)
                    {
                        groupVM.RefreshResolvedActivities(resolvedEncryptedLinkActivities);
                    }
                    else if (resolvedInvitationLinkActivities != null)
                    {
                        groupVM.RefreshResolvedActivities(resolvedInvitationLinkActivities);
                    }
                    else if (resolvedLiveLinkActivities != null)
                    {
                        groupVM.RefreshResolvedActivities(resolvedLiveLinkActivities);
                    }
                });

            });
            bool wantToLoadMore = false;
            // Pages in older history on a background task. It does nothing once all history is
            // loaded or the next window starts 730 days back or more, and returns without work
            // when another history load holds the flag.
            ActivityWallVM.LoadSomeHistoryCommand = new DelegateCommand((arg) =>
            {
                if (allHistoryLoaded || lastLoadedDay >= (365 * 2))
                {
                    return;
                }
                if (!testIfStartHistoryLoadingOperation())
                {
                    wantToLoadMore = true;
                    return;
                }
                DoTaskAsync(() =>
                {
                    bool allPullRead = false;
                    // The window starts where the last call ended. Trace: the first call asks 0 to
                    // 1, and each answered window moves on from the old upper; at lower 6 the
                    // width becomes 5, so the window 6 to 7 is followed by 7 to 12.
                    uint lower = lastLoadedDay, upper = lower + askDaysInterval;

                    // The loop ends when a terminal answer sets allPullRead, when a window starts
                    // 1095 days back or more, when a plain success returns, or when the reset
                    // event is set.
                    while (!allPullRead && lower < (365 * 3))
                    {
                        if (checkSemaphoreToExit())
                        { return; }
                        // The width change applies to the next window; upper for the current one
                        // was already computed.
                        if (lower > 100)
                        {
                            askDaysInterval = 50;
                        }
                        else if (lower > 30)
                        {
                            askDaysInterval = 20;
                        }
                        else if (lower > 5)
                        {
                            askDaysInterval = 5;
                        }
                        ActivityHistoryState historyState = ActivityHistoryState.Succeeded;
                        IGarrimexError ret = null;
                        Guard(() =>
                        {
                            // The fourth argument is true here, as in loadnetworkinner, and false
                            // only in PreLoadToday's first call.
                            ret = activityWall.RefreshHistory(GlobalCanRunProvider, lower, upper, true, out historyState);
                        });
                        if (checkSemaphoreToExit())
                        { return; }
                        // Moves the window forward by one width: lower takes the old upper and
                        // upper grows by the current askDaysInterval.
                        Action incrementtime = () =>
                        {
                            lower = upper;
                            upper += askDaysInterval;
                        };
                        var errcode = ret.ErrorString.ToGarrimexErrorCode();

                        // State NoMoreInLocalCacheNetworkRequestRequired without error:
                        // lastLoadedDay advances to upper, and the branch below moves to the next
                        // window and continues in the same task rather than returning.
                        if (!ret.IsError && historyState == ActivityHistoryState.NoMoreInLocalCacheNetworkRequestRequired)
                        {
                            lastLoadedDay = upper;
                            uint toAdd = 0;
                            var verhistoryRet = ActivityHistoryState.Succeeded;
                            var topErr = WinZenlavoError.CreateNoError();
                            if (checkSemaphoreToExit())
                            { return; }
                            var errcode2 = ret.ErrorString.ToGarrimexErrorCode();
                            if (!topErr.IsError && (verhistoryRet == ActivityHistoryState.Succeeded || verhistoryRet == ActivityHistoryState.NoMoreInLocalCacheNetworkRequestRequired))
                            {
                                lower = upper + toAdd;
                                upper = lower + askDaysInterval;
                                continue;
                            }
                            else
                            {
                                if (historyState == ActivityHistoryState.NumberOfMaximumActivitygroupsReached ||
                                    verhistoryRet == ActivityHistoryState.NumberOfMaximumActivitygroupsReached ||
                                    errcode2 == GarrimexErrorCode.ErrorTooBigResultActivitygroupsReached ||
                                    verhistoryRet == ActivityHistoryState.NumberOfMaximumActivitygroupsReached || verhistoryRet == ActivityHistoryState.ErrorFailedToGetHistoryEnd)
                                {
                                    allHistoryLoaded = true;
                                    allPullRead = true;
                                    if (errcode2 == GarrimexErrorCode.ErrorTooBigResultActivitygroupsReached ||
                                        topErr.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.ErrorTooBigResultActivitygroupsReached ||
                                        historyState == ActivityHistoryState.NumberOfMaximumActivitygroupsReached || verhistoryRet == ActivityHistoryState.NumberOfMaximumActivitygroupsReached)
                                    {
                                        ActivityWallVM.LimitReached = true;
                                    }
                                }

                                else if (topErr.IsError)
                                {
                                    CurrentUser.Global.Log(true, "Failed to get interval history: " + topErr.ErrorString + ". Ignoring and continuing task!", WinguiErrorCodes.ActivityWallError, LogSeverity.Error, topErr);
                                    incrementtime();
                                    continue;
                                }
                            }

                        }
                        else if (!ret.IsError && historyState == ActivityHistoryState.Succeeded)
                        {
                            // A plain success records upper as loaded and ends this call after one
                            // window; the next command execution resumes from lastLoadedDay.
                            lastLoadedDay = upper;
                            incrementtime();
                            return;
                        }
                        else
                        {
                            // No items, the group maximum, a failed history end or a too-big
                            // result all stop further paging: allHistoryLoaded is set,
                            // lastLoadedDay is left one day before upper, and LimitReached is
                            // raised only for the two limit cases.
                            if (errcode == GarrimexErrorCode.ErrorNoItemsFound || historyState == ActivityHistoryState.NumberOfMaximumActivitygroupsReached ||
                                historyState == ActivityHistoryState.ErrorFailedToGetHistoryEnd || errcode == GarrimexErrorCode.ErrorTooBigResultActivitygroupsReached)
                            {
                                allHistoryLoaded = true;
                                lastLoadedDay = upper - 1;
                                allPullRead = true;
                                if (errcode == GarrimexErrorCode.ErrorTooBigResultActivitygroupsReached ||
                                    historyState == ActivityHistoryState.NumberOfMaximumActivitygroupsReached)
                                {
                                    ActivityWallVM.LimitReached = true;
                                }

                            }
                            else if (ret.IsError)
                            {
                                // Other core errors are logged and skipped: the window advances
                                // and the loop tries the next one, and an internal error also asks
                                // the tresor to refresh first.
                                CurrentUser.Global.Log(true, "Failed to get interval history: " + ret.ErrorString, WinguiErrorCodes.ActivityWallError, LogSeverity.Error, ret);
                                if (errcode == GarrimexErrorCode.ErrorInternalError)
                                    Tresor.RefreshTresor();
                                if (checkSemaphoreToExit())
                                { return; }
                                incrementtime();
                            }
                        }

                        if (checkSemaphoreToExit())
                        { return; }
                    }
                }, () =>
                {
                    // Releases the loading flag and pops this load's stack entry however the loop
                    // ended, so the next LoadSomeHistoryCommand can start.
                    this.endLoadingHistoryOperation();
                });

            }); ActivityWallVM.GetLinkCommand = new DelegateCommand((arg) =>
            {
                // Shares the activity's file through the encrypted-link manager on a background
                // task; the metric is logged before the task starts.
                if ((!(arg is DetailedFileActivityViewModel)))
                    return;

                DetailedFileActivityViewModel toShareFile = arg as DetailedFileActivityViewModel;
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_SSEL_FromActivityWall, false);
                base.DoTaskAsync(() =>
                {
                    this.EncryptedLinkManager.ShareFileInTresor(toShareFile.FileRelPath, Tresor.Id, false);

                }, null);

            });
        }

        /// <summary>
        /// Handler for groups inserted into the group set. The group and its newest changestamps
        /// are captured here and the view model is updated on the GUI thread: a group with exactly
        /// one activity is shown as that single activity, any other as the group itself, and
        /// CheckIfToday on the changestamps picks today's list or the older history list.
        /// </summary>
        private void newElementInserted(DotNetApiInterface.AActivityGroup insertedItem)
        {

            AActivityGroup init = insertedItem;
            AActivityChangestamps cstmps = insertedItem.NewestChangestamps;
            RunOnGui(() =>
            {
                var orgItem = resolveOneItemGroup(init);

                if (orgItem != null)
                {
                    var diff = (DateTime.Now - orgItem.Timestamp).TotalDays;
                    var isToday = ActivityWallVM.CheckIfToday(cstmps);
                    if (isToday)
                    {
                        ActivityWallVM.InsertTodayItem(orgItem, cstmps);
                    }
                    else
                        ActivityWallVM.ExtendActivityListWithMoreHistory(orgItem, cstmps);
                }
                else
                {
                    var isToday = ActivityWallVM.CheckIfToday(cstmps);
                    if (isToday)
                        ActivityWallVM.InsertTodayItem(init, cstmps);
                    else
                        ActivityWallVM.ExtendActivityListWithMoreHistory(init, cstmps);
                }
            });
        }
        /// <summary>
        /// Handler for groups about to leave the set. Only the group's newest changestamps are
        /// read, inside the handler, and passed to the GUI thread, where DeleteOneItem uses them to
        /// find the entry.
        /// </summary>
        private void elementDeleted(DotNetApiInterface.AActivityGroup deletedItem)
        {
            AActivityChangestamps cstmps = deletedItem.NewestChangestamps;
            RunOnGui(() =>
            {
                ActivityWallVM.DeleteOneItem(cstmps);
            });
        }


        /// <summary>
        /// Claims the loading flag without checking its previous value, turns the indicator on and
        /// pushes one stack entry; PreLoadToday uses it so today's load is marked even if another
        /// load holds the flag.
        /// </summary>
        private void startHistoryLoadingOperation()
        {
            Interlocked.Exchange(ref loadingHistoryFlag, atomicLoadingHistory);
            setLoading(true, false);
            loadingStack.Push(atomicLoadingHistory);
        }
        /// <summary>
        /// Compare-and-swap on the flag: from allowed it becomes loading, the indicator turns on,
        /// one entry is pushed and true is returned; if the flag already held loading, nothing else
        /// changes and false is returned.
        /// </summary>
        private bool testIfStartHistoryLoadingOperation()
        {
            if (Interlocked.CompareExchange(ref loadingHistoryFlag, atomicLoadingHistory, atomicLoadingAllowed) == atomicLoadingHistory)
                return false;
            setLoading(true, false);
            loadingStack.Push(atomicLoadingHistory);
            return true;
        }
        /// <summary>
        /// Releases the flag and pops one stack entry; the indicator goes off only when no other
        /// load, today or history, still has an entry. Without a view model nothing is popped.
        /// </summary>
        private void endLoadingHistoryOperation()
        {
            Interlocked.Exchange(ref loadingHistoryFlag, atomicLoadingAllowed);
            if (ActivityWallVM != null)
            {
                int recLoad;
                loadingStack.TryPop(out recLoad);
                if (loadingStack.Count == 0)
                    setLoading(false, false);
            }
        }

        /// <summary>
        /// Loads today first, then pages history. The background task waits for PreLoadToday's
        /// task, stops if the wall is being torn down, and then runs LoadSomeHistoryCommand on the
        /// GUI thread, whose own flag test and limits decide whether history loading starts.
        /// </summary>
        public void StartLoadingActivitiesAsync()
        {
            var tsk = PreLoadToday();
            base.DoTaskAsync(() =>
            {
                tsk.Wait();
                if (checkSemaphoreToExit())
                { return; }
                RunOnGui(() =>
                    {
                        ActivityWallVM.LoadSomeHistoryCommand.Execute(null);
                    });
            }, null);
        }
        /// <summary>
        /// loadingTodayLong forces the indicator on; with it false the indicator takes the value of
        /// loading. So setLoading(x, true) always shows loading and setLoading(false, false) hides
        /// it.
        /// </summary>
        private void setLoading(bool loading, bool loadingTodayLong)
        {
            if (loadingTodayLong)
            {
                loading = true;
            }
            ActivityWallVM.LoadingHistory = loading || loadingTodayLong;
        }

        /// <summary>
        /// Reloads today from the network only when no load of any kind is in flight and no earlier
        /// refresh is still running; refreshing is cleared in loadNetworkToday's completion
        /// callback, whatever its result.
        /// </summary>
        public override void Refresh()
        {
            if (loadingStack.Count != 0) return;
            if (!refreshing)
            {
                refreshing = true;
                loadNetworkToday(() =>
                {
                    refreshing = false; ;
                });
            }
        }

        /// <summary>
        /// Marks a history load, then on a background task refreshes today's window 0 to 1 with the
        /// fourth argument false, the call its log message calls without network, and afterwards
        /// runs the network load of the same window. The local result is checked only after that,
        /// and a local error is logged without stopping anything. The completion callback releases
        /// the flag and pops the entry pushed at the start.
        /// </summary>
        private Task PreLoadToday()
        {
            startHistoryLoadingOperation();
            return DoTaskAsync(() =>
            {
                var historyState = ActivityHistoryState.Succeeded;
                IGarrimexError localret = null;
                Guard(() => { localret = activityWall.RefreshHistory(GlobalCanRunProvider, 0, 1, false, out historyState); });
                loadnetworkinner();
                if (checkSemaphoreToExit())
                { return; }
                if (localret.IsError)
                {
                    CurrentUser.Global.Log(true, "Failed to get today history without network: " + localret.ErrorString + ". Ignoring and continuing task!", WinguiErrorCodes.ActivityWallError, LogSeverity.Error, localret);
                }
            }, () =>
            {
                endLoadingHistoryOperation();
            });
        }

        /// <summary>
        /// Runs loadnetworkinner on a background task and calls afterLoading when it completes,
        /// whether it succeeded or not; exceptions from the callback are swallowed.
        /// </summary>
        private Task<bool> loadNetworkToday(Action afterLoading = null)
        {
            return DoTaskAsync(() =>
            {
                return loadnetworkinner();
            }, (bool isSuccess) =>
            {
                try
                {
                    afterLoading.SafeInvoke();
                }
                catch { }
            });
        }

        /// <summary>
        /// Refreshes today's window 0 to 1 with the fourth argument true and returns whether the
        /// core reported no error. It returns false at once when no activity wall exists, and false
        /// after the call if the reset event is set. Its own stack entry keeps the indicator on
        /// while it runs, even inside PreLoadToday's history load.
        /// </summary>
        private bool loadnetworkinner()
        {
            if (activityWall == null)
                return false;
            loadingStack.Push(TodayLoadCode);
            setLoading(true, true);
            ActivityHistoryState historyState = ActivityHistoryState.Succeeded;
            IGarrimexError ret = null;
            Guard(() =>
            {
                ret = activityWall.RefreshHistory(GlobalCanRunProvider, 0, 1, true, out historyState);
            });
            if (checkSemaphoreToExit())
            { return false; }
            int rec;
            // Pops one entry, whichever is on top; since only the count matters, this balances the
            // push above.
            loadingStack.TryPop(out rec);
            if (loadingStack.Count == 0)
                setLoading(false, false);
            if (!ret.IsError)
                return true;
            CurrentUser.Global.Log(true, "Failed to get today network history: " + ret.ErrorString + ". Returning empty!", WinguiErrorCodes.ActivityWallError, LogSeverity.Error, ret);
            return false;
        }


        /// <summary>
        /// Returns the single activity of a group whose Count is 1, taken from the array matching
        /// its category, and null for every other group. An unknown category falls back to the
        /// first file activity or null. An exception in the category lookup is logged and gives
        /// null; one from reading Count also gives null.
        /// </summary>
        private DotNetApiInterface.AActivityEvent resolveOneItemGroup(AActivityGroup group)
        {
            try
            {
                if (group.Count == 1)
                {
                    try
                    {
                        if (group.Category == ActivityCategory.File)
                            return group.FileActivities.First();
                        else if (group.Category == ActivityCategory.Permission)
                            return group.PermissionActivities.First();
                        else if (group.Category == ActivityCategory.EncryptedLink)
                            return group.EncryptedLinkActivities.First();
                        else if (group.Category == ActivityCategory.InvitationLink)
                            return group.InvitationLinkActivities.First();
                        else if (group.Category == ActivityCategory.LiveLink)
                            return group.LiveLinkActivities.First();
                        return group.FileActivities.FirstOrDefault();
                    }
                    catch
                    {
                        CurrentUser.Global.Log(true, "Unknown one-item-group! " + group.Action, WinguiErrorCodes.ActivityWallError, LogSeverity.Error, null);
                    }
                }
            }
            catch (Exception )
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// True once BeforeStopEverything has set ResetAnyTransaction; polled between long core
        /// calls so loops and callbacks stop queuing work after shutdown begins.
        /// </summary>
        private bool checkSemaphoreToExit()
        {
            if (ResetAnyTransaction.IsSet)
                return true;
            return false;
        }

        /// <summary>
        /// Runs once, guarded by disposing. Releases the group-set connections, the reset event and
        /// the core wall, then drops the references to the run provider, user, tresor, wall and
        /// set. The reset event is set by BeforeStopEverything, not here.
        /// </summary>
        public override void Dispose()
        {
            if (disposing)
                return;
            disposing = true;
            stateConnection.SafeDispose();
            stateConnectionDel.SafeDispose();
            ResetAnyTransaction.Dispose();
            activityWall.SafeDispose();
            this.globalCanRunProvider = null;
            this.CurrentUser = null;
            this.Tresor = null;
            activityWall = null;
            activityGroupSet = null;
        }
        /// <summary>
        /// Posts the action to the view model's dispatcher with BeginInvoke at Normal priority and
        /// returns without waiting; when the view model or its dispatcher is null the action is
        /// dropped.
        /// </summary>
        public void RunOnGui(Action guiTask)
        {
            if (ActivityWallVM != null && ActivityWallVM.Dispatcher != null)
                ActivityWallVM.Dispatcher.BeginInvoke(guiTask, DispatcherPriority.Normal);
        }
        /// <summary>
        /// Stops inbound work before the view model is emptied: disconnecting both connections
        /// stops the set's events from reaching the handlers, setting the reset event makes every
        /// checkSemaphoreToExit poll return true, and only then is the view model cleared.
        /// </summary>
        public override void BeforeStopEverything()
        {
            this.stateConnection?.Disconnect();
            this.stateConnectionDel?.Disconnect();
            ResetAnyTransaction.Set();
            ActivityWallVM.ClearEverything();
        }
    }
}
