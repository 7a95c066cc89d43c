/*
 * Shows the modal business (domain) invitation and acts on the user's answer, and refreshes the
 * new-tresor friends list. ShowBusinessInvitation reads the domain state and may fetch the
 * recovery certificate off the UI thread. It then shows a blocking dialog while a timer
 * periodically refreshes the domain, confirms any rejection with a second dialog, and either logs
 * out, re-shows the invitation, or accepts through DomainHandler. The showingBusiness field keeps
 * a second invitation from opening while one is already up. UpdateFriendsList rebuilds the
 * email-to-contact map shared through the Friends property.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Commands;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Enums.CustomMetadata;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.Spying;
using DotNetApiInterface.Utils;
using Newtonsoft.Json;
using SmartFormat;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Model;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.EventArguments;
using WinGuiV4.ViewLogic;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;

namespace WinGuiV4.GuiModel
{
    public partial class TresorsModel : DestroyableTaskGuard, ISelectedContentHost
    {
        private async Task ShowBusinessInvitation(CloudInfo cloudinfo, bool isRecovery, bool delayed = false)
        {
            // Ten seconds, used only when the caller asks for a delayed display.
            const ulong delayMilliseconds = 10 * 1000;
            // Re-entrancy guard: a call arriving while an invitation is already up is logged and
            // dropped instead of stacking a second modal dialog.
            if (showingBusiness)
            {
                CurrentUser.Global.Log(true, "Already showing business invitation.", WinguiErrorCodes.DomainError, LogSeverity.Info);

                return;
            }
            showingBusiness = true;

            if (cloudinfo == null)
                return;

            if (delayed)
            {
                // Wait a bit so that friendshare is not interrupted by our modal dialog
                await Task.Delay((int)delayMilliseconds);

                // The delay gives coachmarks time to start, so the invitation is re-checked after
                // it; if they are running, the flag is cleared and this attempt is abandoned.
                if (HostModel.IsCoachmarksRunning())
                {
                    showingBusiness = false;
                    return;
                }
            }

            #region Get User setting

            ModalDialogResult ret = ModalDialogResult.Yes;
            bool isUpdate = false;
            string oldAdminEmail = null;
            BusinessInvitationViewModel binv = null;

            string fingerprint = null;

            try
            {
                var domainData = await CurrentUser.DomainHandler.StateRecordActionAsync(dh => dh.Data);

                fingerprint = domainData.RecoveryCertFingerprint ?? "";
                oldAdminEmail = domainData.AdminEmail;

                // The certificate fetch runs through Task.Run so the UI thread is not blocked; the
                // fingerprint shown later is the value read just before this call.
                if (isRecovery || string.IsNullOrEmpty(fingerprint) || !domainData.NeedToAcceptDomainRecovery)
                {
                    await Task.Run(LoginWrappers.GetDomainRecoveryCertOnLogin); // May block for a moment!
                }

                // An update is only a recovery request for a domain that is no longer Pending; a
                // Pending domain with recovery is still shown as a first-time acceptance.
                isUpdate = cloudinfo.DomainStatus != DomainStatus.Pending && isRecovery;

                // Recovery needs a certificate fingerprint to show and accept, so without one the
                // dialog is not shown at all.
                if (isRecovery && string.IsNullOrEmpty(fingerprint))
                {
                    CurrentUser.Global.Log(true, "Assert error: recovery enabled without fingerprint!",
                        WinguiErrorCodes.DomainError, LogSeverity.Error);

                    showingBusiness = false;
                    return;
                }

                CurrentUser.Global.Log(true,
                    "Showing business invitation, state:" + cloudinfo.DomainStatus
                    + ",isUpdate:" + isUpdate + ",isRecovery:" + isRecovery
                    + ",needtoacceptrecovery:" + domainData.NeedToAcceptDomainRecovery
                    + ",fingerprint:" + domainData.RecoveryCertFingerprint,
                    WinguiErrorCodes.DomainError, LogSeverity.Info);

                // The fourth argument is passed as an empty string; the last two supply the
                // current user's email and the previous admin email read from domain data.
                binv = new BusinessInvitationViewModel(cloudinfo.DomainInviterFirstName + " " + cloudinfo.DomainInviterLastName,
                    cloudinfo.DomainInviterEmail,
                    cloudinfo.DomainName,
                    "",
                    CurrentUser.UserHandler.GetEmail(),
                    oldAdminEmail)
                {
                    IsUpdate = isUpdate,
                    PublicKey = fingerprint,
                    HasPublicKey = !string.IsNullOrEmpty(fingerprint)
                };

                var bwnd = new BusinessInvitationWindow
                {
                    DataContext = binv,
                    HostWindow = App.Current.MainWindow as IDialogHostWindow,
                };

                // Exactly one "shown" metric is logged: recovery upgrade, acceptance with recovery
                // (fingerprint present), or plain acceptance.
                if (isUpdate)
                    UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Domain_RecoveryUpgradeShown);
                else if (!string.IsNullOrEmpty(fingerprint))
                    UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Domain_AcceptWithRecoveryShown);
                else
                    UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Domain_AcceptShown);

                (App.Current.MainWindow).ShowWindow();
                App.Current.MainWindow.Activate();

                // The timer ticks every minute on the current dispatcher, and each third tick
                // (about three minutes) triggers a domain refresh through the static view-model
                // instance and resets the counter.
                const int refreshIntervalMinutes = 1;
                var refreshCounter = 0;
                var dispatcherTimer = new DispatcherTimer(TimeSpan.FromMinutes(refreshIntervalMinutes), DispatcherPriority.Background,
                    (s, e) =>
                    {
                        refreshCounter++;
                        if (refreshCounter == 3)
                        {
                            WinguiProactivity.Instance.AddProactivityReason("Periodic domain check.");
                            BusinessInvitationViewModel.Instance?.RefreshDomainCommand.Execute(null,
                                BusinessInvitationViewModel.Instance);
                            refreshCounter = 0;
                        }
                    }, Dispatcher.CurrentDispatcher);
                dispatcherTimer.Start();

                // Awaiting here keeps the timer alive only for the lifetime of the dialog; it is
                // stopped as soon as the dialog returns.
                ret = await (App.Current.MainWindow as IDialogHostWindow).ShowSuperBlockingModalDialogQuestionAsync(bwnd);
                dispatcherTimer.Stop();

                // Exit leaves without metrics or follow-up; the finally block still clears the
                // guard flag.
                if (ret == ModalDialogResult.Exit)
                { // If the user clicks close at top right corner when in updating
                    return;
                }

                // Checks the global CloudInfo status, not the cloudinfo argument; when the domain
                // is not Pending and removing the pending recovery certificate fails, processing
                // stops here.
                if (CurrentUser.Global.CloudInfo.DomainStatus != DomainStatus.Pending && !CurrentUser.DomainHandler.StateRecordAction(dh => dh.RemovePendingDomainRecoveryCert()))
                {
                    return;
                }

                if (isUpdate)
                {
                    UserSessionLogger.Instance.LogMetricAlways(ret.IsTrue()
                        ? ExtendedMetricsType.ExtendedMetrics_Domain_RecoveryUpgradeAccepted
                        : ExtendedMetricsType.ExtendedMetrics_Domain_RecoveryUpgradeRejected);
                }
                else
                {
                    UserSessionLogger.Instance.LogMetricAlways(ret.IsTrue()
                        ? ExtendedMetricsType.ExtendedMetrics_Domain_AcceptAccepted
                        : ExtendedMetricsType.ExtendedMetrics_Domain_AcceptRejected);
                }
            }
            finally
            {
                // Runs on every exit from the try block, including the early returns and
                // exceptions, so the guard never stays set after a shown or aborted dialog.
                showingBusiness = false;
            }

            #endregion

            // Action-reaction
            if (!ret.IsTrue())
            {
                bool ret2;
                // The short pause separates closing the invitation from opening the confirmation
                // dialog.
                await Task.Delay(200);
                if (isUpdate)
                {
                    ret2 = await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.BusinessInvitation_RejectRecoveryUpdateAndLogOut,
                           Resources.Settings_LogoutButton, Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, Resources.BusinessInvitation_RejectRecoveryUpdateAndLogOutDescription);
                }
                else
                {
                    ret2 = await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.BusinessInvitation_RejectInvitation,
                           Resources.BusinessInvitation_Reject, Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, Resources.BusinessInvitation_RejectInvitationDescription);
                }

                if (isUpdate)
                {
                    // ret2 is true when the user confirmed the rejection (Logout or Reject
                    // button), which logs the "ShownRejected" variant.
                    UserSessionLogger.Instance.LogMetricAlways(ret2
                        ? ExtendedMetricsType.ExtendedMetrics_Domain_RecoveryUpgradeShownRejected
                        : ExtendedMetricsType.ExtendedMetrics_Domain_RecoveryUpgradeShownAccepted);
                }
                else
                {
                    UserSessionLogger.Instance.LogMetricAlways(ret2
                        ? ExtendedMetricsType.ExtendedMetrics_Domain_AcceptShownRejected
                        : ExtendedMetricsType.ExtendedMetrics_Domain_AcceptShownAccepted);
                }

                if (!ret2)
                {
                    // User has cancelled the rejection, show the invitation again
                    await Task.Delay(200);
                    // Not awaited: the invitation is re-shown as a separate task and this call
                    // ends. The value of isUpdate is passed in the isRecovery position.
                    ShowBusinessInvitation(cloudinfo, isUpdate);
                    return;
                }
            }

            // Reached only with a confirmed rejection. An update rejection logs out and deletes
            // local data; a plain invitation rejection just returns.
            if (!ret.IsTrue())
            {
                if (isUpdate)
                    HostModel.Logout(LogoutReason.Normal, LogoutMode.DeleteLocalData);
                return;
            }

            // Runs the server work through DoTaskAsync. A failed acceptance is returned as is, and
            // for an update the recovery usage keys are then deleted.
            var res = await DoTaskAsync(() =>
            {
                var acceptRes = CurrentUser.DomainHandler.AcceptBusiness();
                if (acceptRes.IsError)
                    return acceptRes;

                // Domain keys should be available now

                if (isUpdate)
                {
                    // If binv.remaining is not null, then user did not accept the update, and that is OK
                    return CurrentUser.KeyHandler.DeleteDomainRecoveryUsageKeys(
                        null, binv.Remaining == null ? null : Debug.WhereAmI(() => binv.Remaining.ToList()),
                        binv.Remaining != null);
                }

                // Non-update acceptance needs no further key handling.
                return Success;
            });
            // A null result skips both the error and the success feedback.
            if (res != null)
            {
                if (res.IsError)
                {
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.
                        BusinessInvitation_AcceptFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, "");
                    CurrentUser.Global.Log(true, "Failed to accept business invitation.",
                        WinguiErrorCodes.DomainError, LogSeverity.Error, res);
                }
                else
                {
                    ToastManager.Instance.ShowToastNotification(Resources.BusinessInvitation_Accepted, MessageBoxIconTypes.Success);
                }

                if (!res.IsError)
                {
                    // Tresors are refreshed only after a successful acceptance, since the domain
                    // keys can change what they hold.
                    await DoTaskAsync(UpdateTresors);
                }
            }
        }

        private async Task UpdateFriendsList(NewTresorViewModel ntvm, bool closed,
            IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<ContactState, AUserInfo>>> frnds)
        {
            // Nothing is updated when there is no view model or its window has already closed.
            if (ntvm != null && !closed)
            {
                var temp = new Dictionary<string, AUserInfo>();

                foreach (var friend in frnds)
                {
                    // Email and user info are read under two separate read locks per contact.
                    var email = await friend.Value.ReadLockActionAsync(rl => rl.Data.UserEmail);
                    var userInfo = await friend.Value.ReadLockActionAsync(rl => rl.Data);

                    // Dictionary.Add throws if two contacts share an email, so emails are expected
                    // to be unique.
                    temp.Add(email, userInfo);
                }

                // The view model gets the email keys, while Friends is replaced by the whole new
                // map rather than merged.
                ntvm.FriendsesEmail = temp.Keys.ToArray();

                Friends = temp;
            }
        }
    }
}
