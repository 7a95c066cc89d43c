/*
 * Checks whether the DRM client on this machine is set up for the current user and, when it is
 * not, installs or re-initializes it in the background while reporting progress and errors to the
 * GUI. CheckAndInitRms drives the whole flow. A worker task queries the Office 2010 preparation
 * state and the user's DRM state and merges them into one DrmInitMode. A continuation then
 * decides, on the GUI dispatcher, whether to ask the user, start an init task with timed retries,
 * or only record that init is needed. Interlocked int flags keep checks, inits and error dialogs
 * from overlapping, and the fire methods store state in fields, read by the Is... properties,
 * before raising the matching events. The class also removes protection from files through
 * DrmTransactions, downloads files through a tresor's cloud operations, and on shutdown stops
 * GlobalCanRunProvider and waits a bounded time for the running check.
 */
using System.Diagnostics.CodeAnalysis;

namespace WinGuiV4.ZenlavoModel
{
#pragma warning disable SA1649 // File name must match first type name
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Threading;
    using DRM;
    using DRM.Entities;
    using DRM.Helpers;
    using DotNetApiInterface;
    using GuiModel;
    using Microsoft.Win32;
    using Properties;
    using Utilities;
    using Utilities.Timed;
    using ViewModel;

    /// <summary>
    /// Per-user DRM model: one instance keeps its own flags, so the guards below only serialize
    /// work within this object, not across instances.
    /// </summary>
    internal class RmsModel : DestroyableTaskGuard, IRmsModel
    {
        /// <summary>
        /// Transactions object taken from the user handler in the constructor; it is passed to
        /// every DrmIniter call and disposed and nulled in Dispose.
        /// </summary>
        public IDrmTransactions DrmTransactions { get; private set; }

        /// <summary>
        /// 1 while a CheckAndInitRms run is in flight, 0 otherwise; set with CompareExchange so a
        /// second concurrent call returns null instead of starting another check.
        /// </summary>
        private int checkingRms = 0;

        /// <summary>
        /// 1 while the init task is running; set at the start of init and cleared in that task's
        /// finally block, and also read on the GUI thread to warn a user who asks again meanwhile.
        /// </summary>
        private int initingRms = 0;

        /// <summary>
        /// 1 while an init-failure dialog is being shown, so a second failure arriving at the same
        /// time does not stack a second dialog.
        /// </summary>
        private int showingRmsError = 0;

        /// <summary>
        /// Set the first time the generic init-failure dialog is shown and never cleared in this
        /// class, so that dialog appears at most once per instance.
        /// </summary>
        private bool rmsErrorShown = false;

        /// <summary>
        /// Set when an automatic check finds that a full install is needed and no install is
        /// started; exposed through IsDrmFullInitializationNeeded.
        /// </summary>
        private bool fullReinitNeeded = false;

        /// <summary>
        /// True after a check finds any state other than Inited, and false again after a successful
        /// init or an Inited result; exposed through IsDrmInitializationNeeded.
        /// </summary>
        private bool initNeeded = false;

        /// <summary>
        /// Progress view model shared by the init task and the progress callback; it is replaced,
        /// mutated and set to null from both the worker thread and the GUI thread, and each change
        /// is pushed out through RmsStateChanged.
        /// </summary>
        private RmsStateViewModel rmsStateVm;

        /// <summary>
        /// Time.GetTime() value of the last automatic (not user-asked) check, used for the
        /// five-minute throttle in CheckAndInitRms.
        /// </summary>
        private int lastRmsCheck = Int32.MinValue;

        /// <summary>
        /// Task of the latest CheckAndInitRms run; StopRmsInitializer waits on it during shutdown.
        /// </summary>
        private Task rmsTask;

        /// <summary>
        /// Last value passed to fireDrmInitStateChanged; backs IsDrmInitializedSuccessfully.
        /// </summary>
        private bool drmInitialized = false;

        /// <summary>
        /// Last value passed to fireDrmInitializingStateChanged.
        /// </summary>
        private bool initializingDrm = false;

        /// <summary>
        /// Last value passed to fireTempErrorStateChanged; it is true only between retries of a
        /// temporarily failed init.
        /// </summary>
        private bool tempError = false;

        /// <summary>
        /// Wires the static DrmIniter to this user before any check runs; because CurrentUser and
        /// Log are static on DrmIniter, the most recently constructed model supplies them for all
        /// callers.
        /// </summary>
        public RmsModel(UserSpecificObjects currentUser, IEventDispatcher guiDispatcher)
            : base(false)
        {
            this.CurrentUser = currentUser;
            this.GuiDispatcer = guiDispatcher;
            DrmIniter.CurrentUser = currentUser;
            // DrmIniter logs go to the user's global log as RMS warnings; any exception from
            // logging is swallowed so it cannot surface inside a DRM operation.
            DrmIniter.Log = data =>
            {
                try
                {
                    currentUser.Global.Log(false, data, WinguiErrorCodes.RMSError, DotNetApiInterface.Enums.LogSeverity.Warning);
                }
                catch
                {
                }
            };
            // DrmTransactions must be set here because CheckAndInitRms and the protection-removal
            // methods use it without a null check.
            this.DrmTransactions = this.CurrentUser.UserHandler.GetDrm();
        }

        /// <summary>
        /// Blocks the caller until the base class's asynchronous destroy completes.
        /// </summary>
        public void Destroy()
        {
            this.DestroyAsync().Wait();
        }

        public UserSpecificObjects CurrentUser { get; set; }

        public IEventDispatcher GuiDispatcer { get; private set; }

        /// <summary>
        /// Starts one DRM check, and possibly an init, and returns its task, or null when a check
        /// is already running or an automatic call falls inside the five-minute window. userAsks
        /// marks a user-initiated call: it bypasses the throttle, allows the install confirmation
        /// dialog and shows errors. forced makes the GUI step treat the state as FullInitNeeded and
        /// stops the init loop after its first attempt. beforeInitingRms runs once an init task has
        /// been started.
        /// </summary>
        public Task CheckAndInitRms(bool userAsks, Action beforeInitingRms = null, bool forced = false)
        {
            // Entry guard: only one check runs at a time; the flag is cleared in the continuation
            // and by the final callback passed to CallALongRunningProcess.
            if (Interlocked.CompareExchange(ref this.checkingRms, 1, 0) == 1)
            {
                return null;
            }

            // Automatic calls are throttled to one per five minutes (5 * 60 * 1000 ms): with
            // lastRmsCheck at 1,000,000, a call at 1,200,000 gives 900,000 < 1,000,000 and returns
            // null, while a call at 1,400,000 proceeds. The guard flag has to be released before
            // returning.
            if (!userAsks && Time.GetTime() - 5 * 60 * 1000 < this.lastRmsCheck)
            {
                Interlocked.Exchange(ref this.checkingRms, 0);
                return null;
            }

            // Only automatic calls move the throttle timestamp, so user-asked checks never delay
            // the next automatic one.
            if (!userAsks)
            {
                this.lastRmsCheck = Time.GetTime();
            }

            // Captured by both lambdas: the worker sets initMode and shouldFake, and the
            // continuation and the init task read and change them later.
            DrmInitMode initMode = DrmInitMode.Inited;
            bool shouldFake = false;

            // First delegate queries state on a background thread and returns an error object.
            // Second delegate runs with that result, acts on it and waits for any init it starts.
            // Third delegate also clears the check flag.
            this.rmsTask = AsyncExtension.CallALongRunningProcess(
                () =>
                {
                    // Default result for unexpected managed exceptions; core errors are returned
                    // as they are.
                    DotNetApiInterface.IGarrimexError retError =
                        WinZenlavoError.CreateUnknownError("Failed to query RMS init state!");
                    try
                    {
                        // Office 2010 preparation check; it also reports through shouldFake
                        // whether a later successful full init should record DrmHotfixFaked.
                        Office2010Status office2010State = DrmIniter.CheckOffice2010Prepared(
                            this.CurrentUser.Global.GlobalSpecificData.DrmHotfixFaked, out shouldFake);

                        // Maps the Office 2010 result onto an init mode; any other status keeps
                        // Inited.
                        if (office2010State == Office2010Status.FullInitNeeded)
                        {
                            initMode = DrmInitMode.FullInitNeeded;
                        }
                        else if (office2010State == Office2010Status.TimeInitNeeded)
                        {
                            initMode = DrmInitMode.Office2010InitNeeded;
                        }

                        // A full install already covers everything, so the per-user check is only
                        // queried when the Office state did not demand one. InvalidLocalFile is
                        // passed to CheckUserInited and is also the code accepted as a clean
                        // result in the catch below.
                        if (initMode != DrmInitMode.FullInitNeeded)
                        {
                            DrmInitMode trInit = DrmIniter.CheckUserInited(
                                this.DrmTransactions,
                                DotNetApiInterface.Enums.GarrimexErrorCode.InvalidLocalFile);
                            // Merges the two results by priority FullInitNeeded >
                            // Office2010InitNeeded > ReinitNeeded > Inited. For example,
                            // TimeInitNeeded from the Office check gives Office2010InitNeeded, and
                            // a ReinitNeeded from the user check leaves it unchanged.
                            switch (trInit)
                            {
                                case DrmInitMode.Inited:
                                    break;
                                case DrmInitMode.FullInitNeeded:
                                    initMode = trInit;
                                    break;
                                case DrmInitMode.ReinitNeeded:
                                    // ReinitNeeded only replaces Inited, never an Office 2010
                                    // requirement.
                                    if (initMode == DrmInitMode.Inited)
                                    {
                                        initMode = trInit;
                                    }

                                    break;

                                case DrmInitMode.Office2010InitNeeded:
                                    // Office 2010 init is higher prior than ReinitNeeded
                                    if (initMode == DrmInitMode.Inited || initMode == DrmInitMode.ReinitNeeded)
                                    {
                                        initMode = trInit;
                                    }

                                    break;
                                default:
                                    // Any DrmInitMode not handled above ends up in the generic
                                    // catch and is returned as the unknown error.
                                    throw new ArgumentOutOfRangeException();
                            }
                        }

                        // Raised as true as soon as the query succeeds, even when initMode asks
                        // for init; the continuation raises false afterwards in that case.
                        this.fireDrmInitStateChanged(true);

                        // Persisted flag read by veryFirstInstall; it is set here on every
                        // successful query, whatever initMode turned out to be.
                        this.CurrentUser.Global.GlobalSpecificData.DrmWasEverInited = true;
                        return WinZenlavoError.CreateNoError();
                    }
                    catch (DotNetApiInterface.IGarrimexError e)
                    {
                        // An InvalidLocalFile core error counts as success; initMode then keeps
                        // whatever the Office check set, so the continuation may report Inited.
                        if (e.ErrorString.ToGarrimexErrorCode() == DotNetApiInterface.Enums.GarrimexErrorCode.InvalidLocalFile)
                        {
                            return WinZenlavoError.CreateNoError();
                        }

                        // Core errors are logged twice, as a text entry and through LogACoreError,
                        // and then returned so the continuation can inspect the code.
                        this.CurrentUser.Global.Log(
                            true,
                            "Failed to query DRM init state because of core exception. The error code was: "
                            + e.ErrorString,
                            WinguiErrorCodes.RMSError,
                            DotNetApiInterface.Enums.LogSeverity.Error,
                            e);
                        this.CurrentUser.Global.LogACoreError(e);
                        return e;
                    }
                    catch (Exception e)
                    {
                        this.CurrentUser.Global.Log(
                            true,
                            "Failed to query DRM init state because of an exception. ",
                            e,
                            WinguiErrorCodes.RMSError,
                            DotNetApiInterface.Enums.LogSeverity.Error);
                        return retError;
                    }
                },
                err =>
                {
                    // Release the check guard first so a new check can start while this
                    // continuation still waits on GUI work or on init.
                    Interlocked.Exchange(ref this.checkingRms, 0);
                    // A network failure during the query changes no state: the user is told only
                    // if they asked, and the check ends without touching flags or the view model.
                    if (err.IsError && err.ErrorString.ToGarrimexErrorCode() == DotNetApiInterface.Enums.GarrimexErrorCode.NetworkError)
                    {
                        if (userAsks)
                        {
                            this.RunOnGui(
                                () =>
                                MessageBoxShows.ShowUnknownErrorDialog(
                                    Resources.RmsModel_InitFailedNetwork,
                                    Resources.MessageBox_OK,
                                    MessageBoxIconTypes.Error,
                                    true,
                                    String.Empty));
                        }

                        this.CurrentUser.Global.Log(
                            true,
                            "DRM check failed due to network error.",
                            WinguiErrorCodes.RMSError,
                            DotNetApiInterface.Enums.LogSeverity.Warning);
                        return;
                    }

                    // Set inside the blocking GUI call below when an init task is started; the
                    // blocking dispatch is what makes the assignment visible at the Wait further
                    // down.
                    Task initTsk = null;
                    // Office installation is read on the worker thread before switching to the
                    // GUI; noOffice is true only when none of the six 2010, 2013 or 2016 x86/x64
                    // flags are set.
                    OfficeVersions versions = OfficeHelper.GetOfficeVersions();
                    bool noOffice = !versions.Office2010X64 && !versions.Office2010X86 && !versions.Office2013X64
                                    && !versions.Office2013X86 && !versions.Office2016X64 && !versions.Office2016X86;
                    // Runs synchronously on the GUI thread (isBlocking true), so dialogs shown
                    // here block this worker until the user answers.
                    this.RunOnGui(
                        () =>
                        {
                            // initNeeded is decided from the queried mode, before forced can
                            // change it.
                            if (initMode != DrmInitMode.Inited)
                            {
                                this.initNeeded = true;
                            }

                            // forced turns any result into a full install, including Inited.
                            // Without userAsks, a forced run reaches the warning branch below and
                            // starts nothing, because isFirstInstall stays false and
                            // FullInitNeeded is neither a reinit nor an Office 2010 mode.
                            if (forced)
                            {
                                initMode = DrmInitMode.FullInitNeeded;
                            }

                            // A user who asks while an init is already running gets a warning
                            // dialog and nothing else happens.
                            if (userAsks && this.initingRms == 1)
                            {
                                MessageBoxShows.ShowUnknownErrorDialog(Resources.RmsModel_Checking, Resources.MessageBox_OK, MessageBoxIconTypes.Warning, false);
                                this.CurrentUser.Global.Log(
                                    true,
                                    "DRM check returned 'should-init', but init is in progress...",
                                    WinguiErrorCodes.RMSError,
                                    DotNetApiInterface.Enums.LogSeverity.Warning);
                                return;
                            }

                            // Query errors other than network errors skip to the logging
                            // else-branch at the end.
                            if (!err.IsError)
                            {
                                if (initMode != DrmInitMode.Inited)
                                {
                                    this.fireDrmInitStateChanged(false);
                                    // Init is attempted when the user asked, when only a reinit or
                                    // Office 2010 init is needed, or when forced; an automatic
                                    // check that needs a full install drops to the else-branch and
                                    // only records that need.
                                    if (userAsks || initMode == DrmInitMode.ReinitNeeded || initMode == DrmInitMode.Office2010InitNeeded || forced)
                                    {
                                        // True only after the user confirms a full install; it is
                                        // the only way FullInitNeeded reaches the init task.
                                        bool isFirstInstall = false;
                                        if (userAsks)
                                        {
                                            if (initMode == DrmInitMode.FullInitNeeded)
                                            {
                                                string noOfficeText = String.Empty;
                                                // When no Office is found, the confirmation window
                                                // adds an extra notice; otherwise that text is
                                                // empty.
                                                if (noOffice)
                                                {
                                                    noOfficeText = Resources.RmsModel_OfficeNeeded;
                                                }

                                                bool confirmVmClicked = false;
                                                var res = ConfirmWithLinkViewModel.ShowConfirmWithLinkWindow(
                                                    Resources.RmsModel_ConfirmInstallPart1,
                                                    Resources.RmsModel_ConfirmRmsInstallPart2,
                                                    ".",
                                                    Resources.RmsModel_RmsConditions,
                                                    Resources.RmsModel_AcceptAndInstall,
                                                    Resources.MessageBox_Cancel,
                                                    "https://vendor.example/legal/drm?3-install",
                                                    noOfficeText);
                                                // Comparison binds before the conditional, so this
                                                // reads (false == res.GetValueOrDefault()) ?
                                                // res.HasValue : false: res false returns without
                                                // installing, while res true or null continues to
                                                // the install.
                                                if (confirmVmClicked == res.GetValueOrDefault() ? res.HasValue : false)
                                                {
                                                    return;
                                                }

                                                isFirstInstall = true;
                                            }
                                        }

                                        // Starts the init task; ReinitNeeded and
                                        // Office2010InitNeeded get here without a dialog,
                                        // FullInitNeeded only via isFirstInstall.
                                        if (isFirstInstall || initMode == DrmInitMode.ReinitNeeded || initMode == DrmInitMode.Office2010InitNeeded)
                                        {
                                            // Second guard against parallel inits: it is released
                                            // in the init task's finally block.
                                            if (Interlocked.CompareExchange(ref this.initingRms, 1, 0) == 1)
                                            {
                                                return;
                                            }

                                            // Raised before the task starts so the GUI shows the
                                            // busy state immediately; the finally block at the end
                                            // of the task raises false.
                                            this.fireDrmInitializingStateChanged(true);
                                            initTsk = AsyncExtension.CallALongRunningProcess(
                                                () =>
                                                {
                                                    // Fresh view model at 0 % so the progress view
                                                    // starts clean, and it already knows whether Office
                                                    // was detected.
                                                    this.rmsStateVm = new RmsStateViewModel { NoOfficeDetected = noOffice };

                                                    this.fireRmsStateChanged(this.rmsStateVm);

                                                    // Shared failure path for returned codes,
                                                    // DrmInitException and unexpected exceptions: marks
                                                    // the view model as finished but failed, clears the
                                                    // temp-error and initialized states, schedules a
                                                    // dialog on the GUI and logs the code.
                                                    Action<DrmInitErrorCode> showInitFailure = drmRetVal =>
                                                    {
                                                        if (this.rmsStateVm != null)
                                                        {
                                                            this.rmsStateVm.Percent = 100;
                                                            this.rmsStateVm.RmsInited = false;
                                                            // TempError is shown as a temporary failure and
                                                            // every other code as a hard failure, never both at
                                                            // once.
                                                            this.rmsStateVm.RmsFailed = drmRetVal != DrmInitErrorCode.TempError;
                                                            this.rmsStateVm.RmsFailedTemporarily = drmRetVal == DrmInitErrorCode.TempError;
                                                            this.rmsStateVm.DrmInitFailureCode = drmRetVal;

                                                            this.fireRmsStateChanged(this.rmsStateVm);
                                                        }

                                                        this.fireTempErrorStateChanged(false);
                                                        this.fireDrmInitStateChanged(false);
                                                        // Non-blocking dispatch of an async lambda at
                                                        // ApplicationIdle priority; the init task goes on to
                                                        // its finally block without waiting for the dialog.
                                                        this.RunOnGui(
                                                            async () =>
                                                            {
                                                                // If another failure dialog is still open, this one
                                                                // is dropped rather than queued.
                                                                if (Interlocked.CompareExchange(ref this.showingRmsError, 1, 0) == 1)
                                                                {
                                                                    return;
                                                                }

                                                                try
                                                                {
                                                                    // Missing admin rights gets its own dialog; since
                                                                    // the time check below is a separate if, this code
                                                                    // then also falls into the else-if branch and may
                                                                    // show the generic dialog as well.
                                                                    if (drmRetVal == DrmInitErrorCode.AdminRightsNotGranted)
                                                                    {
                                                                        await MessageBoxShows.ShowUnknownErrorDialogAsync(
                                                                            Resources.RmsModel_InitFailed_Admin,
                                                                            Resources.MessageBox_OK,
                                                                            MessageBoxIconTypes.Error,
                                                                            false,
                                                                            String.Empty);
                                                                    }

                                                                    // Clock mismatch: the user is offered the Windows
                                                                    // date and time control panel, and any error from
                                                                    // starting it is ignored.
                                                                    if (drmRetVal == DrmInitErrorCode.TimeDifferenceError)
                                                                    {
                                                                        var res = await MessageBoxShows.ShowSomeQuestionDialogAsync(
                                                                                      Resources
                                                                                          .RmsState_DrmInstallFailEmailSubject,
                                                                                      Resources.Time_SetTime,
                                                                                      Resources.MessageBox_Cancel,
                                                                                      MessageBoxIconTypes.Warning,
                                                                                      Resources.Time_TimeIssueBody,
                                                                                      true);

                                                                        if (res)
                                                                        {
                                                                            try
                                                                            {
                                                                                CommonUtils.ProcessStart(
                                                                                    "timedate.cpl");
                                                                            }
                                                                            catch
                                                                            {
                                                                            }
                                                                        }
                                                                    }
                                                                    else if (drmRetVal != DrmInitErrorCode.NetworkError)
                                                                    {
                                                                        // A temporary failure on a user-asked run shows a
                                                                        // balloon; clicking it brings the main window
                                                                        // forward and calls CheckAndInitRms with userAsks
                                                                        // and forced both true.
                                                                        if (userAsks && drmRetVal == DrmInitErrorCode.TempError)
                                                                        {
                                                                            NotifyIconManager.Instance.ShowBalloonTip(
                                                                                Resources
                                                                                    .RmsModel_InitFailed_TempError_BalloonHeader,
                                                                                Resources
                                                                                    .RmsModel_InitFailed_TempError_BalloonBody,
                                                                                () =>
                                                                                {
                                                                                    // pops out install rms dialog again on click
                                                                                    App.Current.MainWindow.ShowWindow();
                                                                                    this.CheckAndInitRms(true, null, true);
                                                                                },
                                                                                -1,
                                                                                false);
                                                                        }
                                                                        else
                                                                        {
                                                                            // Generic failures are shown only once per instance;
                                                                            // later ones are still logged below.
                                                                            if (this.rmsErrorShown)
                                                                            {
                                                                                return;
                                                                            }

                                                                            this.rmsErrorShown = true;
                                                                            // Full installs and reinits use different failure
                                                                            // texts, chosen from the initMode in effect when the
                                                                            // dialog runs.
                                                                            if (initMode == DrmInitMode.FullInitNeeded)
                                                                            {
                                                                                await MessageBoxShows.ShowUnknownErrorDialogAsync(
                                                                                    Resources
                                                                                        .RmsModel_InitFailed_Unknown,
                                                                                    Resources
                                                                                        .MessageBox_OK,
                                                                                    MessageBoxIconTypes
                                                                                        .Error,
                                                                                    true,
                                                                                    String.Empty);
                                                                            }
                                                                            else
                                                                            {
                                                                                await MessageBoxShows.ShowUnknownErrorDialogAsync(
                                                                                    Resources
                                                                                        .RmsModel_InitFailed_UnknownReinit,
                                                                                    Resources
                                                                                        .MessageBox_OK,
                                                                                    MessageBoxIconTypes
                                                                                        .Error,
                                                                                    true,
                                                                                    String.Empty);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                finally
                                                                {
                                                                    // Released even if a dialog throws, so later
                                                                    // failures can show dialogs again.
                                                                    Interlocked.Exchange(ref this.showingRmsError, 0);
                                                                }
                                                            }, false);
                                                        // Runs right after scheduling the dialog, on the
                                                        // init task's thread.
                                                        this.CurrentUser.Global.Log(
                                                            true,
                                                            "DRM init failed: " + drmRetVal,
                                                            WinguiErrorCodes.RMSError,
                                                            DotNetApiInterface.Enums.LogSeverity.Error);
                                                    };

                                                    try
                                                    {
                                                        // Holds the last attempt's result once the loop
                                                        // ends; the switch below acts on that value.
                                                        DrmInitErrorCode drmRetVal = DrmInitErrorCode.NoError;

                                                        // Retry init if it failed with temporal error
                                                        // Retry cadence: 1, 2, 3, 4, 5 minutes
                                                        for (int i = 0; i < 6; i++)
                                                        {
                                                            // Up to six attempts. Progress callbacks update the
                                                            // shared view model through RmsIniter_StateChanged,
                                                            // and shouldFake comes from the query step.
                                                            drmRetVal = DrmIniter.Init(
                                                                this.DrmTransactions,
                                                                initMode,
                                                                progress => this.RmsIniter_StateChanged(progress, false, false, noOffice),
                                                                shouldFake);
                                                            // After every full-install attempt, successful or
                                                            // not, the add-in and installer logs are collected
                                                            // and sent in the background.
                                                            if (initMode == DrmInitMode.FullInitNeeded)
                                                            {
                                                                // The fake hotfix flag is persisted only when a full
                                                                // install succeeds with shouldFake set.
                                                                if (drmRetVal == DrmInitErrorCode.NoError && shouldFake)
                                                                {
                                                                    this.CurrentUser.Global.GlobalSpecificData.DrmHotfixFaked = true;
                                                                }

                                                                this.logRmsAsync();
                                                            }

                                                            // Stops after the first attempt unless it failed
                                                            // with TempError on a non-forced reinit or Office
                                                            // 2010 run; full installs and forced runs are never
                                                            // retried.
                                                            if (drmRetVal != DrmInitErrorCode.TempError ||
                                                                (initMode != DrmInitMode.ReinitNeeded && initMode != DrmInitMode.Office2010InitNeeded) || forced)
                                                            {
                                                                break;
                                                            }

                                                            // Later attempts always run as ReinitNeeded, so an
                                                            // Office 2010 run that failed temporarily is retried
                                                            // as a plain reinit. The view model is dropped and
                                                            // the temp-error state raised while waiting.
                                                            initMode = DrmInitMode.ReinitNeeded;
                                                            this.rmsStateVm = null;
                                                            this.fireRmsStateChanged(this.rmsStateVm);
                                                            this.fireTempErrorStateChanged(true);

                                                            // Sleeps i + 1 minutes after attempts 0 to 4 (1, 2,
                                                            // 3, 4 and 5 minutes, 15 in total), and not after
                                                            // the sixth attempt; the sleep blocks this worker
                                                            // thread, so a shutdown waiting on the check task
                                                            // may run into its timeout.
                                                            if (i < 5)
                                                            {
                                                                Thread.Sleep(TimeSpan.FromMinutes(i + 1));
                                                            }
                                                        }

                                                        // Always cleared after the loop; when all six
                                                        // attempts return TempError, the default case
                                                        // reports the temporary failure.
                                                        this.fireTempErrorStateChanged(false);
                                                        switch (drmRetVal)
                                                        {
                                                            // OfficeNotInstalled counts as success, just like
                                                            // NoError.
                                                            case DrmInitErrorCode.NoError:
                                                            case DrmInitErrorCode.OfficeNotInstalled:
                                                                this.fireDrmInitStateChanged(true);
                                                                this.initNeeded = false;
                                                                if (this.rmsStateVm != null)
                                                                {
                                                                    this.rmsStateVm.RmsInited = true;
                                                                    // Running Office processes are recorded so the view
                                                                    // can show them, then the flag is reset below unless
                                                                    // this is the very first install.
                                                                    this.rmsStateVm.OfficeApplicationsAreOpen = this.checkIfOfficeIsRunning();
                                                                    this.fireRmsStateChanged(this.rmsStateVm);
                                                                }

                                                                if (this.rmsStateVm != null && !this.veryFirstInstall())
                                                                {
                                                                    this.rmsStateVm.OfficeApplicationsAreOpen = false;
                                                                }

                                                                // A success balloon follows full installs and
                                                                // user-asked runs; silent background reinits show
                                                                // none.
                                                                if ((initMode != DrmInitMode.ReinitNeeded && initMode != DrmInitMode.Office2010InitNeeded) || userAsks)
                                                                {
                                                                    NotifyIconManager.Instance.ShowBalloonTip(
                                                                        Resources.RmsModel_InitSuccessful_BalloonHeader,
                                                                        Resources.RmsModel_InitSuccessful_BalloonBody,
                                                                        () => App.Current.MainWindow.ShowWindow());
                                                                }
                                                                else
                                                                {
                                                                    // On a silent reinit the progress panel is cleared,
                                                                    // unless the view model still reports Office
                                                                    // applications as open.
                                                                    if (initMode == DrmInitMode.ReinitNeeded || initMode == DrmInitMode.Office2010InitNeeded)
                                                                    {
                                                                        if (this.rmsStateVm == null || !this.rmsStateVm.OfficeApplicationsAreOpen)
                                                                        {
                                                                            this.rmsStateVm = null;
                                                                            this.fireRmsStateChanged(this.rmsStateVm);
                                                                        }
                                                                    }
                                                                }

                                                                this.CurrentUser.Global.GlobalSpecificData.DrmWasEverInited =
                                                                    true;
                                                                break;
                                                            // Any other code, including TempError after the last
                                                            // retry, is logged and passed to the shared failure
                                                            // path.
                                                            default:
                                                                this.CurrentUser.Global.Log(
                                                                    true,
                                                                    "Failed to init DRM status on this computer! Reason: "
                                                                    + drmRetVal,
                                                                    WinguiErrorCodes.RMSError,
                                                                    DotNetApiInterface.Enums.LogSeverity.Error);
                                                                showInitFailure(drmRetVal);
                                                                break;
                                                        }
                                                    }
                                                    catch (DrmInitException e)
                                                    {
                                                        // A DrmInitException carrying NoError is ignored, so
                                                        // no dialog is shown and no state changes.
                                                        if (e.DrmErrorCode != DrmInitErrorCode.NoError)
                                                        {
                                                            showInitFailure(e.DrmErrorCode);
                                                        }
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        // Unexpected exceptions are logged with their
                                                        // details and reported as GeneralError.
                                                        this.CurrentUser.Global.Log(
                                                            true,
                                                            "DrmIniter.Init threw managed exception!",
                                                            e,
                                                            WinguiErrorCodes.RMSError,
                                                            DotNetApiInterface.Enums.LogSeverity.Error);
                                                        showInitFailure(DrmInitErrorCode.GeneralError);
                                                    }
                                                    finally
                                                    {
                                                        // Always releases the init guard and clears the busy
                                                        // state, whatever the outcome.
                                                        Interlocked.Exchange(ref this.initingRms, 0);
                                                        this.fireDrmInitializingStateChanged(false);
                                                    }
                                                },
                                                null,
                                                null);

                                            // Runs right after the init task is started, on the
                                            // GUI thread, before init finishes; SafeInvoke also
                                            // covers the default null argument.
                                            beforeInitingRms.SafeInvoke();
                                            return;
                                        }

                                        // Reached when init is allowed but the mode is
                                        // FullInitNeeded without user confirmation, for example a
                                        // forced automatic run; the progress panel is cleared.
                                        this.CurrentUser.Global.Log(
                                            true,
                                            "RMS needs init, but not user asked and initNow is false!",
                                            WinguiErrorCodes.RMSError,
                                            DotNetApiInterface.Enums.LogSeverity.Warning);
                                        this.rmsStateVm = null;
                                        this.fireRmsStateChanged(this.rmsStateVm);
                                    }
                                    else
                                    {
                                        // An automatic check needing a full install only reports
                                        // not-initialized and sets fullReinitNeeded; the install
                                        // itself waits for the user.
                                        this.fireDrmInitStateChanged(false);
                                        this.CurrentUser.Global.Log(
                                            true,
                                            "RMS needs full init, should report not-inited state for tresors!",
                                            WinguiErrorCodes.RMSError,
                                            DotNetApiInterface.Enums.LogSeverity.Warning);
                                        if (initMode == DrmInitMode.FullInitNeeded)
                                        {
                                            this.fullReinitNeeded = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Already initialized: every state is reset to the clean
                                    // values and the panel is cleared.
                                    this.CurrentUser.Global.Log(
                                        true,
                                        "RMS was already inited successfully (Query?:NoInit).",
                                        WinguiErrorCodes.RMSError,
                                        DotNetApiInterface.Enums.LogSeverity.Info);
                                    this.fireDrmInitStateChanged(true);
                                    this.CurrentUser.Global.GlobalSpecificData.DrmWasEverInited = true;
                                    this.initNeeded = false;
                                    this.rmsStateVm = null;
                                    this.fireRmsStateChanged(this.rmsStateVm);
                                }
                            }
                            else
                            {
                                // Query errors other than network errors are only logged;
                                // initNeeded may still have been set above.
                                this.CurrentUser.Global.Log(
                                    true,
                                    "Failed to query DRM status on this computer! Reason: " + err.ErrorString,
                                    WinguiErrorCodes.RMSError,
                                    DotNetApiInterface.Enums.LogSeverity.Error,
                                    err);
                            }
                        },
                        true);

                    // Keeps the continuation, and so rmsTask, alive until init ends, which lets
                    // StopRmsInitializer wait on a running init.
                    if (initTsk != null)
                    {
                        initTsk.Wait();
                    }
                },
                () => Interlocked.Exchange(ref this.checkingRms, 0));

            // Returns the newest task; a concurrent or throttled call returns null above, so
            // callers must check for null before awaiting.
            return this.rmsTask;
        }

        /// <summary>
        /// True only while DrmWasEverInited has never been persisted as true for this user's global
        /// data.
        /// </summary>
        private bool veryFirstInstall()
        {
            return !this.CurrentUser.Global.GlobalSpecificData.DrmWasEverInited;
        }

        /// <summary>
        /// True if any process runs under one of the seven listed Office executable names; any
        /// exception from the process query counts as "not running".
        /// </summary>
        private bool checkIfOfficeIsRunning()
        {
            try
            {
                if (Process.GetProcessesByName("winword").Length != 0
                    || Process.GetProcessesByName("msaccess").Length != 0
                    || Process.GetProcessesByName("mspub").Length != 0
                    || Process.GetProcessesByName("onenote").Length != 0
                    || Process.GetProcessesByName("powerpnt").Length != 0
                    || Process.GetProcessesByName("visio").Length != 0
                    || Process.GetProcessesByName("excel").Length != 0)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Hands the e-mail to DrmIniter.Uninit and always reports no error; exceptions from Uninit
        /// propagate to the caller.
        /// </summary>
        public IGarrimexError LogoutRmsUser(string email)
        {
            DrmIniter.Uninit(email);
            return WinZenlavoError.CreateNoError();
        }

        /// <summary>
        /// Dispatches to the GUI thread, blocking through Invoke or queuing through BeginInvoke at
        /// the given priority (ApplicationIdle by default); without a dispatcher the action is
        /// silently dropped.
        /// </summary>
        private void RunOnGui(Action toDispatch, bool isBlocking = false, DispatcherPriority prio = DispatcherPriority.ApplicationIdle)
        {
            if (this.GuiDispatcer != null)
            {
                if (isBlocking)
                {
                    this.GuiDispatcer.Invoke(toDispatch);
                }
                else
                {
                    this.GuiDispatcer.BeginInvoke(toDispatch, prio);
                }
            }
        }

        /// <summary>
        /// Experimental logging of dump of some Drm error.
        /// Logs the content of ZenlavoDrmAddin.log and the DRM installer logs, then sends the logs.
        /// </summary>
        private void logRmsAsync()
        {
            // Runs on a background task and is not awaited, so the init loop is never delayed by
            // log collection.
            AsyncExtension.CallALongRunningProcess(
                () =>
                {
                    try
                    {
                        try
                        {
                            // The whole add-in log is read into one entry; when the file is
                            // missing, that absence is logged instead.
                            string logPath = ContextEnvironment.LogsDirectory + "ZenlavoDrmAddin.log";
                            if (File.Exists(logPath))
                            {
                                var t = File.ReadAllText(logPath);
                                this.CurrentUser.Global.Log(
                                    true,
                                    "ZenlavoDrmAddin_log: " + t,
                                    WinguiErrorCodes.RMSError,
                                    DotNetApiInterface.Enums.LogSeverity.Error);
                            }
                            else
                            {
                                this.CurrentUser.Global.Log(
                                    true,
                                    "ZenlavoDrmAddin.log file does not exist when initRms returned and failed (logs should be sent).",
                                    WinguiErrorCodes.RMSError,
                                    DotNetApiInterface.Enums.LogSeverity.Error);
                            }
                        }
                        catch (IGarrimexError adex)
                        {
                            this.CurrentUser.Global.Log(
                                true,
                                "ZenlavoDrmAddin.logging failed",
                                WinguiErrorCodes.RMSError,
                                DotNetApiInterface.Enums.LogSeverity.Error,
                                adex);
                        }
                        catch (Exception ex)
                        {
                            this.CurrentUser.Global.Log(
                                true,
                                "ZenlavoDrmAddin.logging failed",
                                ex,
                                WinguiErrorCodes.RMSError,
                                DotNetApiInterface.Enums.LogSeverity.Error);
                        }

                        // Logs only the text after the last "=== Logging stopped" marker, so
                        // earlier sessions in the same file are skipped; a file without the marker
                        // is logged whole.
                        Action<string> logLastPartOfFile = delegate(string filePath)
                            {
                                try
                                {
                                    string str = File.ReadAllText(filePath).Split(new[] { "=== Logging stopped" }, StringSplitOptions.None).Last();

                                    // The excerpt is capped at 10,240 characters (1024 * 10) from
                                    // its start, so a 30,000-character tail is cut to its first
                                    // 10,240.
                                    if (str.Length > 1024 * 10)
                                    {
                                        str = str.Substring(0, 1024 * 10);
                                    }

                                    this.CurrentUser.Global.Log(
                                    true,
                                    "Logs of " + filePath + ":" + str,
                                    WinguiErrorCodes.RMSError,
                                    DotNetApiInterface.Enums.LogSeverity.Error);
                                }
                                catch (Exception ex)
                                {
                                    this.CurrentUser.Global.Log(
                                        true,
                                        "Failed to log file " + filePath,
                                        ex,
                                        WinguiErrorCodes.RMSError,
                                        DotNetApiInterface.Enums.LogSeverity.Error);
                                }
                            };

                        // Each file in the logs directory is matched by name prefix and extension
                        // against the installer log patterns; a file is logged at most once
                        // because each match continues the loop.
                        foreach (var fp in Directory.GetFiles(ContextEnvironment.LogsDirectory))
                        {
                            string p = Path.GetFileName(fp);
                            if (p.StartsWith("msoidcli") && p.EndsWith("log"))
                            {
                                logLastPartOfFile(fp);
                                continue;
                            }

                            if (p.StartsWith("setup_msipc") && p.EndsWith("log"))
                            {
                                logLastPartOfFile(fp);
                                continue;
                            }

                            if (p.StartsWith("setup_msipc") && p.EndsWith("log"))
                            {
                                logLastPartOfFile(fp);
                                continue;
                            }

                            if (p.StartsWith("aadrmprep_log") && p.EndsWith("txt"))
                            {
                                logLastPartOfFile(fp);
                                continue;
                            }

                            if (p.StartsWith("office2010-kb2596501-fullfile-glb") && p.EndsWith("log"))
                            {
                                logLastPartOfFile(fp);
                                continue;
                            }
                        }
                    }
                    finally
                    {
                        // Logs are sent even when reading the directory throws, because sending
                        // sits in the finally block.
                        this.CurrentUser.Global.ExecuteSendLogsNow();
                    }
                }, null, null);
        }

        /// <summary>
        /// Progress callback from DrmIniter.Init, called on the init thread. progress is a
        /// fraction, so 0.375 is stored as 37 after truncation. A view model is created if the
        /// retry loop dropped it; later updates change its properties without raising
        /// RmsStateChanged.
        /// </summary>
        private void RmsIniter_StateChanged(double progress, bool isFail, bool isDone, bool noOffice)
        {
            if (this.rmsStateVm == null)
            {
                this.rmsStateVm = new RmsStateViewModel { NoOfficeDetected = noOffice };
                this.fireRmsStateChanged(this.rmsStateVm);
            }

            this.rmsStateVm.NoOfficeDetected = noOffice;
            this.rmsStateVm.Percent = (int)(progress * 100);
            this.rmsStateVm.RmsFailed = isFail;
            this.rmsStateVm.RmsInited = isDone;
        }

        /// <summary>
        /// Builds the full path from the mounted tresor path and the relative file path, then lets
        /// DrmTransactions remove protection and write the result to pathToSaveTo; the call runs
        /// through the base Guard.
        /// </summary>
        public IGarrimexError RemoveDrmProtectionAndSave(string fileRelPath, string tresorMountedPath, string tresorName, string pathToSaveTo)
        {
            return this.Guard(
                () =>
                {
                    string fullCloudPath = Path.Combine(tresorMountedPath, fileRelPath);
                    return this.DrmTransactions.RemoveProtection(this.GlobalCanRunProvider, fullCloudPath, pathToSaveTo);
                });
        }

        /// <summary>
        /// Downloads fileRelPath from the tresor's cloud to pathToSaveTo through the cloud browser
        /// operations and returns the download error; the result stays null if the callback is
        /// never invoked.
        /// </summary>
        public IGarrimexError RemoveDrmProtectionFromCloudAndSave(string fileRelPath, TresorModel tresor, string pathToSaveTo)
        {
            return this.Guard(() =>
            {
                IGarrimexError downloadErr = null;
                tresor.UseCloudBrowserOperations(
                    cloudOperations =>
                    {
                        downloadErr = cloudOperations.DownloadFile(
                        fileRelPath,
                        pathToSaveTo,
                        null);
                    });
                return downloadErr;
            });
        }

        /// <summary>
        /// Raised with the current progress view model, or with null when the progress panel should
        /// be cleared.
        /// </summary>
        public event Action<RmsStateViewModel> RmsStateChanged;

        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe on another
        /// thread cannot null it between the check and the call.
        /// </summary>
        protected void fireRmsStateChanged(RmsStateViewModel state)
        {
            var rmsStateChanged = this.RmsStateChanged;
            if (rmsStateChanged != null)
            {
                rmsStateChanged(state);
            }
        }

        public event Action<bool> DrmInitStateChanged;

        /// <summary>
        /// Stores the value for IsDrmInitializedSuccessfully before notifying, so handlers reading
        /// the property see the new state.
        /// </summary>
        protected void fireDrmInitStateChanged(bool state)
        {
            this.drmInitialized = state;
            var drmInitStateChanged = this.DrmInitStateChanged;
            if (drmInitStateChanged != null)
            {
                drmInitStateChanged(state);
            }
        }

        public event Action<bool> DrmInitializingStateChanged;

        /// <summary>
        /// Stores the busy state before notifying; it is raised true when an init task starts and
        /// false from its finally block.
        /// </summary>
        protected void fireDrmInitializingStateChanged(bool state)
        {
            this.initializingDrm = state;
            var drmInitializingStateChanged = this.DrmInitializingStateChanged;
            if (drmInitializingStateChanged != null)
            {
                drmInitializingStateChanged(state);
            }
        }

        public event Action<bool> TempErrorStateChanged;

        /// <summary>
        /// Stores the temp-error state before notifying; it is raised true between retries and
        /// false once the retry loop or the failure path ends.
        /// </summary>
        protected void fireTempErrorStateChanged(bool state)
        {
            this.tempError = state;
            var tempErrorStateChanged = this.TempErrorStateChanged;
            if (tempErrorStateChanged != null)
            {
                tempErrorStateChanged(state);
            }
        }

        /// <summary>
        /// Last state raised through fireDrmInitStateChanged; it is false until a check or init
        /// raises true.
        /// </summary>
        public bool IsDrmInitializedSuccessfully
        {
            get
            {
                return this.drmInitialized;
            }
        }

        
        /// <summary>
        /// True while the last check found init was needed and no successful init or Inited result
        /// has cleared it since.
        /// </summary>
        public bool IsDrmInitializationNeeded
        {
            get
            {
                return this.initNeeded;
            }
        }

        /// <summary>
        /// Set by an automatic check that needed a full install; nothing in this class clears it
        /// afterwards.
        /// </summary>
        public bool IsDrmFullInitializationNeeded
        {
            get
            {
                return this.fullReinitNeeded;
            }
        }

        /// <summary>
        /// Disposes the DRM transactions and the can-run provider, then drops the references;
        /// CheckAndInitRms and the protection methods must not run afterwards.
        /// </summary>
        public override void Dispose()
        {
            this.DrmTransactions.SafeDispose();
            this.GlobalCanRunProvider.SafeDispose();
            this.DrmTransactions = null;
            this.CurrentUser = null;
        }

        /// <summary>
        /// Shutdown hook: stops the initializer with a one-second budget, so the wait lasts at most
        /// 31 seconds.
        /// </summary>
        public override void BeforeStopEverything()
        {
            this.StopRmsInitializer(TimeSpan.FromSeconds(1));
        }

        public override void Refresh()
        {
        }

        /// <summary>
        /// Stops GlobalCanRunProvider first, then waits on the latest check task for timeToStop
        /// plus 30 seconds at most; a task still sleeping between retries can outlast that wait.
        /// </summary>
        public void StopRmsInitializer(TimeSpan timeToStop)
        {
            this.GlobalCanRunProvider.Stop();
            if (this.rmsTask != null)
            {
                // client does not cancel the app until this wait is not exited. This thread dies soon (because of the cancellation above), so this wait finishes soon too, which results a smooth, short delay.
                this.rmsTask.Wait(timeToStop + TimeSpan.FromSeconds(30));
            }
        }

        /// <summary>
        /// Brings the main window forward and starts a user-asked, forced check, so the install
        /// confirmation is shown even if DRM already reports as initialized.
        /// </summary>
        private void RmsModel_ShowRmsInitDialog()
        {
            App.Current.MainWindow.ShowWindow();
            this.CheckAndInitRms(userAsks: true, beforeInitingRms: null, forced: true);
        }
    }
}
