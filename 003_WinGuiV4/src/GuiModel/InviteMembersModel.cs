/*
 * Runs the invite-members dialog: it invites entered addresses to a tresor, and for new-style
 * tresors it falls back to a shareable invitation link for addresses the backend could not invite
 * directly. The send-invitation command builds an email-to-role map on the calling thread and
 * makes the backend calls through DoTaskAsync, using RunOnGui for message boxes, list updates, the
 * clipboard and dialog closing. createLink records the addresses that were not invited, switches
 * the dialog from invite mode to link mode, and creates a 30-day link whose URL is stored in the
 * view model and copied. The send-link-email command later reads those recorded entries and that
 * URL to open a mail draft.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Newtonsoft.Json.Linq;
using SmartFormat;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Threading;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.WebOperations;
using WinGuiV4.ViewModel;
using System.Net.Mail;

namespace WinGuiV4.GuiModel
{
    class InviteMembersModel : DestroyableTaskGuard
    {
        public UserSpecificObjects CurrentUser { get; private set; }
        public InviteMembersViewModel InviteMembersVM { get; set; }
        private TresorModel tresor;

        /// <summary>
        /// Mail body template in which {0} takes the tresor name and {1} the link URL; Smart.Format
        /// fills it in within the send-link-email command.
        /// </summary>
        private string InviteEmailBody =
            "I would like to share my secure Zenlavo folder with you named: \"{0}\"" + Environment.NewLine +
            Environment.NewLine +
            "To access this folder click here: {1}" + Environment.NewLine +
            Environment.NewLine +
            "You will be prompted to create a Zenlavo account. Remember to use the same email this invitation was sent to." + Environment.NewLine +
            Environment.NewLine +
            "Once in you will have access to all files and file updates for this secure folder.";


        public InviteMembersModel(UserSpecificObjects currentUser, InviteMembersViewModel invMemVm, TresorModel tres) : base(false)
        {
            CurrentUser = currentUser;
            InviteMembersVM = invMemVm;
            tresor = tres;

            string inviterName = currentUser.UserHandler.GetFirstName() + " " + currentUser.UserHandler.GetLastName();

            InviteMembersVM.SendLinkEmailCommand = new DelegateCommand((arg) =>
            {
                string bccEmails = "";
                // Each NotInvitedMembers entry has the form "address (permission)" as written by
                // createLink, so the text before the first space is the address; "name
                // (READ_WRITE)" gives "name". An entry with no space gives an empty piece, because
                // IndexOf returns -1 and Math.Max raises it to 0.
                foreach (var notInv in InviteMembersVM.NotInvitedMembers)
                {
                    bccEmails+=(notInv.Substring(0, Math.Max(notInv.IndexOf(' '), 0))) + ";";
                }
                // Drops the trailing semicolon, so "x;y;" becomes "x;y".
                bccEmails = bccEmails.Substring(0, bccEmails.Length-1);
                // The joined addresses are the ones the backend could not invite; they go to the
                // mail helper with the localized subject and the filled template.
                CommonUtils.MailtoEmailAddress(bccEmails, WinGuiV4.Properties.Resources.InvitationLink_SendEmailSubject, Smart.Format(InviteEmailBody, InviteMembersVM.TresorName, InviteMembersVM.Link), "https://support.example/requests/anonymous/new", true);
            });

            InviteMembersVM.SendInvitation = new DelegateCommand((obj) =>
                {
                    // Dictionary.Add throws on a repeated address, so NewUsers must hold each
                    // email once; every address gets the single role selected in the dialog.
                    IDictionary<string, Roles> inviteDict = new Dictionary<string, Roles>();
                    foreach (var email in InviteMembersVM.NewUsers)
                    {
                        inviteDict.Add(email.Email, InviteMembersVM.SelectedNewRole.Role);
                    }

                    DoTaskAsync(() =>
                    {
                        // NEW
                        if (tresor.IsNewTresor)
                        {
                            // Inviting is set on the worker side before the call and cleared
                            // afterwards, whatever the outcome.
                            InviteMembersVM.Inviting = true;
                            IDictionary<string, TresorPermissionType> notInviteds = null;
                            IGarrimexError ter;
                            try
                            {
                                // The invite-count metric is logged under a different key
                                // depending on whether the dialog came from new-tresor creation.
                                // Because it sits inside the try, a failure there is handled like
                                // a failed invite.
                                if (InviteMembersVM.ComingFromNewTresorDialog)
                                {
                                    UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_NewTresor_Invite_InviteCount, inviteDict.Count);
                                }
                                else
                                {
                                    UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_Share_Invite_InviteCount, inviteDict.Count);
                                }
                                // The whole map is sent in one call with an empty SecureString;
                                // addresses the backend did not invite come back in notInviteds
                                // with their permission.
                                ter = tresor.InviteUsers(inviteDict, new SecureString(), InviteMembersVM.OptionalShareMessage, false, out notInviteds);
                            }
                            catch (ZenlavoRuntimeException e)
                            {
                                // The caught runtime exception serves directly as the error
                                // result.
                                ter = e;
                            }
                            catch (Exception ex)
                            {
                                CurrentUser.Global.Log(true, "Failed to invite user(s)!", ex, WinguiErrorCodes.InvitationError, LogSeverity.Error);
                                ter = WinZenlavoError.CreateUnknownError("Failed to invite.");
                            }
                            InviteMembersVM.Inviting = false;
                            // A failed call is logged, shown in a message box, and closes the
                            // dialog with false.
                            if (ter.IsError)
                            {
                                CurrentUser.Global.Log(true, "Failed to invite user(s), reason: " + ter.ErrorString, WinguiErrorCodes.InvitationError, LogSeverity.Error, ter);
                                RunOnGui(() =>
                                {
                                    MessageBoxShows.ShowUnknownErrorMessageBox(WinGuiV4.Properties.Resources.Invitation_FailedToInviteSomeUsers, WinGuiV4.Properties.Resources.MessageBox_OK, true);
                                    InviteMembersVM.CloseDialog(false, true);
                                });
                            }
                            else
                            {
                                // When some addresses could not be invited, the dialog stays open
                                // and switches to link creation for them, still on this worker
                                // task; otherwise it closes with true.
                                if (notInviteds != null && notInviteds.Count > 0)
                                {
                                    createLink(notInviteds);
                                }
                                else
                                {
                                    RunOnGui(() =>
                                    {
                                        InviteMembersVM.CloseDialog(true, true);
                                    });
                                }
                            }
                        }
                        else
                        {
                            // Other tresors are invited one address at a time, with each role
                            // converted to a permission. A failure shows a message box for that
                            // address and the loop carries on with the rest.
                            InviteMembersVM.Inviting = true;

                            bool anyUserAdded = false;
                            foreach (var email in inviteDict)
                            {
                                IGarrimexError ier = WinZenlavoError.CreateNoError();
                                try
                                {
                                    ier = tresor.InviteUser(email.Key, MembersModel.PermissionFromRole(email.Value), new SecureString(), InviteMembersVM.OptionalShareMessage, false);
                                }
                                catch (Exception ex)
                                {
                                    CurrentUser.Global.Log(true, "Failed to invite user into tresor!", ex, WinguiErrorCodes.InvitationError, LogSeverity.Error);
                                    ier = WinZenlavoError.CreateUnknownError("Failed to invite.");
                                }
                                if (ier.IsError)
                                {
                                    CurrentUser.Global.Log(true, "Unable to invite user! Reason: " + ier.ErrorString, WinguiErrorCodes.ShareError, LogSeverity.Error, ier);
                                    RunOnGui(() =>
                                    {
                                        MessageBoxShows.ShowUnknownErrorMessageBox(WinGuiV4.Properties.Resources.Members_InviteUserFailed, WinGuiV4.Properties.Resources.MessageBox_OK, false);
                                    });
                                }
                                else
                                {
                                    anyUserAdded = true;
                                }
                            }
                            // Missing entities are regenerated only if at least one invite
                            // succeeded, and the dialog then closes with true even if some invites
                            // failed.
                            if (anyUserAdded == true)
                            {
                                CurrentUser.ExecuteGenerateMissingEntities();
                            }
                            InviteMembersVM.Inviting = false;
                            RunOnGui(() =>
                            {
                                InviteMembersVM.CloseDialog(true, true);
                            });
                        }
                    });
                });

            // The mail client configuration check runs through DoTaskAsync, and its result is
            // stored in the view model when it finishes.
            DoTaskAsync(() =>
            {
                InviteMembersVM.IsOutlookConfigured = ContextEnvironment.IsOutlookConfigured();
            });
        }

        /// <summary>
        /// Starts link creation directly from a prepared map; shouldSleep adds a one-second delay
        /// on the task before createLink runs.
        /// </summary>
        internal void ForceCreateLink(IDictionary<string, TresorPermissionType> notInviteds, bool shouldSleep = false)
        {
            DoTaskAsync(() =>
            {
                if (shouldSleep)
                {
                    Thread.Sleep(1000);
                }
                createLink(notInviteds);
            });
        }

        private void createLink(IDictionary<string, TresorPermissionType> notInviteds)
        {
            // Only NewTresorModel can create links; for any other tresor this returns without
            // touching the dialog state.
            if (!(tresor is NewTresorModel))
            {
                return;
            }

            // The link call takes roles, so each permission is converted back to a role under the
            // same address.
            var not = new Dictionary<string, Roles>();
            foreach (var item in notInviteds)
            {
                not.Add(item.Key, MembersModel.RoleFromTresorPermission(item.Value));
            }

            // Entries are added on the dispatcher in the form "address (permission)", which the
            // send-link-email command splits at the first space.
            RunOnGui(() =>
            {
                foreach (var item in notInviteds)
                {
                    InviteMembersVM.NotInvitedMembers.Add(item.Key + " (" + item.Value + ")");
                }
            });

            // These flags switch the dialog out of invite mode and into a link-generating state
            // before the backend call.
            InviteMembersVM.IsInviteMode = false;
            InviteMembersVM.IsLinkGenerating = true;

            // The link expires 30 days after now in UTC and is created with 0 where the
            // single-link dialog passes its download count, with an empty SecureString and with
            // the share message attached.
            DateTime expire = DateTime.Now.ToUniversalTime() + TimeSpan.FromDays(30);

            IRuntimeId idOut;
            var thers = (tresor as NewTresorModel).CreateInvitationLink(not, expire, 0, InviteMembersVM.OptionalShareMessage, new SecureString(), out idOut);
            // On failure the dialog closes with false after a message box, and IsLinkGenerating
            // stays set.
            if (thers.IsError)
            {
                CurrentUser.Global.Log(true, "Failed to create invitation link!", WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, thers);
                RunOnGui(() =>
                {
                    MessageBoxShows.ShowUnknownErrorMessageBox(WinGuiV4.Properties.Resources.InvitationLink_LinkCreationFailed, WinGuiV4.Properties.Resources.MessageBox_OK, true);
                    InviteMembersVM.CloseDialog(false, true);
                });
            }
            else
            {
                InviteMembersVM.IsLinkGenerating = false;
                InviteMembersVM.IsLinkCopied = true;
                // The URL is read under the link's read lock and converted to a plain string;
                // storing it in Link makes it available to the mail template as {1}.
                var linkUrl = (((tresor as NewTresorModel).GetInvitationLink(idOut)).ReadLockAction(rl => rl.Data.Url)).ToStringFromSecureString();
                InviteMembersVM.Link = linkUrl;
                RunOnGui(() =>
                {
                    // Only the clipboard write goes through the dispatcher; the flags and Link
                    // above are set from the worker task.
                    CommonUtils.ClipboardSetText(linkUrl);
                });
            }
        }

        /// <summary>
        /// BeginInvoke queues the action on the view model's dispatcher and returns without waiting
        /// for it to run.
        /// </summary>
        private void RunOnGui(Action action)
        {
            InviteMembersVM.Dispatcher.BeginInvoke(action);
        }

        #region Required class methods

        /// <summary>
        /// Empty overrides required by the base class; nothing is stopped, released or refreshed
        /// here.
        /// </summary>
        public override void BeforeStopEverything()
        {

        }

        public override void Dispose()
        {

        }

        public override void Refresh()
        {

        }

        #endregion
    }
}
