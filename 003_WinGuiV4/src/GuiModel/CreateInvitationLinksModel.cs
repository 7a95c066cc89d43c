/*
 * Drives the dialog that creates or changes an invitation link for a tresor by wiring the view
 * model's create command to the backend calls. The command reads the expiry, download count,
 * optional domain and optional password on the calling thread, checks the domain, then hands the
 * backend work to DoTaskAsync. Results go back through RunOnGui, so message boxes, clipboard
 * writes and dialog closing run on the view model's dispatcher. The modify flag fixed at
 * construction decides which call is made, and only NewTresorModel tresors are supported in either
 * mode.
 */
using DotNetApiInterface;
using System;
using System.Linq;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using System.Security;
using DotNetApiInterface.Enums;
using System.Threading;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities.WebOperations;

namespace WinGuiV4.GuiModel
{
    class CreateInvitationLinksModel : DestroyableTaskGuard
    {
        public CreateInvitationLinksViewModel CreateInvitationLinksVM { get; set; }

        private TresorModel tresor;
        private UserSpecificObjects CurrentUser;
        /// <summary>
        /// Set once in the constructor; true routes the command to changing the link named by
        /// idIfModify instead of creating a new one.
        /// </summary>
        private bool isModifyMode;

        /// <summary>
        /// idIfModify is read only in modify mode and is captured by the command closure, so it
        /// must identify an existing link whenever isModify is true.
        /// </summary>
        public CreateInvitationLinksModel(UserSpecificObjects currentUser, CreateInvitationLinksViewModel linkVm, TresorModel tres, bool isModify = false, IRuntimeId idIfModify = null)
            : base(false)
        {
            CurrentUser = currentUser;
            CreateInvitationLinksVM = linkVm;
            tresor = tres;
            isModifyMode = isModify;

            CreateInvitationLinksVM.CreateCommand = new DelegateCommand((arg) =>
            {
                // These inputs are read before the background work starts, so later edits in the
                // dialog do not affect an operation already running.
                int exp = linkVm.GetExpireDays();
                int peers = linkVm.GetDownloadCount();
                // The domain restriction applies only when it is enabled. A leading @ is stripped
                // first, and an empty result skips validation and is passed on as the empty
                // string.
                string domain = linkVm.IsDomainForLink ? fixDomain(linkVm.Domain) : "";
                if (!String.IsNullOrEmpty(domain))
                {
                    // An invalid domain stops the command here with a message box: no background
                    // task starts and the dialog stays open.
                    var domainValidationError = Validator.ValidateDomain(domain);
                    if (domainValidationError.IsError)
                    {
                        MessageBoxShows.ShowUnknownErrorMessageBox(Properties.Resources.InvitationLink_DomainInvalid, Properties.Resources.MessageBox_OK, true, WinGuiV4.Properties.Resources.InvitationLink_DomainInvalidBody);
                        return;
                    }
                }
                // A null password means the link is created without one; otherwise the view
                // model's SecureString is passed on as is.
                SecureString pass = linkVm.IsPasswordForLink ? linkVm.Password : null;

                DoTaskAsync(() =>
                {
                    if (isModifyMode == false)
                    {
                        linkVm.IsCreating = true;

                        if (tresor is NewTresorModel)
                        {
                            NewTresorModel tres = tresor as NewTresorModel;
                            // Permission defaults to read-write. The editor check comes first, so
                            // if both editor and manager are set, the editor permission wins.
                            TresorPermissionType perm = TresorPermissionType.READ_WRITE;
                            if (linkVm.IsEditorSet) perm = TresorPermissionType.READ_WRITE_REMOVE;
                            else if (linkVm.IsManagerSet) perm = TresorPermissionType.READ_WRITE_REMOVE_MANAGE;

                            IRuntimeId idOut = null;
                            IGarrimexError ret;
                            try
                            {
                                // Expiry is computed in UTC as the moment the task runs plus the
                                // chosen number of days; for example, 7 gives one week from that
                                // moment.
                                ret = tres.CreateInvitationLink(perm, DateTime.Now.ToUniversalTime() + TimeSpan.FromDays(exp), peers, domain, "", pass, out idOut);
                            }
                            catch (ZenlavoRuntimeException e)
                            {
                                // The caught runtime exception is itself used as the error result,
                                // so the GUI step below reads its IsError like any returned error.
                                ret = e;
                                App.Current.Global.Log(true, "Failed to create invitation link! Reason: " + e.ErrorString, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, e);
                            }
                            catch (Exception ex)
                            {
                                // Any other exception is turned into a generic unknown error, so
                                // ret is assigned on every path before the GUI step.
                                ret = WinZenlavoError.CreateUnknownError("Failed to create invitation link.");
                                App.Current.Global.Log(true, "Failed to create invitation link! Managed exception.", ex, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
                            }
                            SecureString url = null;
                            // The URL is read only when the backend produced a valid id. It is
                            // taken under the link's read lock while still on the worker side.
                            if (idOut != null && !idOut.IsInvalid)
                            {
                                url = ((tresor as NewTresorModel).GetInvitationLink(idOut)).ReadLockAction(rl => rl.Data.Url);
                            }

                            RunOnGui(() =>
                            {
                                if (!ret.IsError)
                                {
                                    CreateInvitationLinksVM.IsCreated = true;
                                    CreateInvitationLinksVM.IsCreating = false;
                                    // On success, the link URL is converted from its SecureString
                                    // and copied to the clipboard on the dispatcher.
                                    CommonUtils.ClipboardSetText(url.ToStringFromSecureString());
                                    // Closing is delayed by 1.5 seconds on a separate task, so the
                                    // created state stays visible before the dialog closes with
                                    // true; sleeping on the dispatcher itself would freeze the
                                    // window.
                                    DoTaskAsync(() =>
                                    {
                                        Thread.Sleep(1500);

                                        RunOnGui(() =>
                                        {
                                            CreateInvitationLinksVM.CloseDialog(true);
                                        });
                                    });
                                }
                                else
                                {
                                    MessageBoxShows.ShowUnknownErrorMessageBox(Properties.Resources.InvitationLink_FailedToCreate, Properties.Resources.MessageBox_OK, true);
                                    CreateInvitationLinksVM.CloseDialog(false);
                                }
                            });
                        }
                        else
                        {
                            // Tresor types other than NewTresorModel cannot create links here; the
                            // user is told so and the dialog closes with false.
                            RunOnGui(() =>
                            {
                                MessageBoxShows.ShowUnknownErrorMessageBox(WinGuiV4.Properties.Resources.InvitationLink_NotSupported, WinGuiV4.Properties.Resources.MessageBox_OK, false);
                                CreateInvitationLinksVM.CloseDialog(false);
                            });
                        }
                    }
                    else
                    {
                        if (tresor is NewTresorModel)
                        {
                            NewTresorModel tres = tresor as NewTresorModel;

                            // Modify mode changes only the expiry and the download count; the
                            // domain and password gathered above are not passed on.
                            CreateInvitationLinksVM.IsModifying = true;

                            IGarrimexError ret = null;
                            try
                            {
                                ret = tres.ModifyInvitationLink(idIfModify, DateTime.Now.ToUniversalTime() + TimeSpan.FromDays(exp), peers);
                                // A returned error is logged here, just as a thrown one is below,
                                // and both lead to the failure branch that shows a message box.
                                if (ret.IsError)
                                {
                                    CurrentUser.Global.Log(true, "Failed to modify invitation link!", WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, ret);
                                }
                            }
                            catch (ZenlavoRuntimeException e)
                            {
                                ret = e;
                                CurrentUser.Global.Log(true, "Failed to modify invitation link!", WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, e);
                            }
                            catch (Exception ex)
                            {
                                App.Current.Global.Log(true, "Failed to modify invitation link! Managed exception.", ex, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
                            }

                            if (ret != null && ret.IsError)
                            {
                                RunOnGui(() =>
                                {
                                    MessageBoxShows.ShowUnknownErrorMessageBox(Properties.Resources.InvitationLink_FailedToModify, Properties.Resources.MessageBox_OK, true);
                                    CreateInvitationLinksVM.CloseDialog(false);
                                });
                            }
                            else
                            {
                                RunOnGui(() =>
                                    {
                                        // Success closes the dialog with true; no clipboard write
                                        // happens when modifying.
                                        CreateInvitationLinksVM.CloseDialog(true);
                                    });
                            }
                        }
                        else
                        {
                            RunOnGui(() =>
                            {
                                MessageBoxShows.ShowUnknownErrorMessageBox(WinGuiV4.Properties.Resources.InvitationLink_NotSupported, WinGuiV4.Properties.Resources.MessageBox_OK, false);
                                CreateInvitationLinksVM.CloseDialog(false);
                            });
                        }
                    }
                });
            });
        }

        private string fixDomain(string uglyDomain)
        {
            if (uglyDomain.Length > 0 && uglyDomain.First() == '@')
            {
                return uglyDomain.Substring(1);
            }
            return uglyDomain;
        }

        #region Required class methods

        /// <summary>
        /// These overrides satisfy the base class and do nothing; nothing is stopped, released or
        /// refreshed here.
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

        /// <summary>
        /// Dispatcher.BeginInvoke queues the action on the view model's dispatcher thread and
        /// returns at once without waiting for it to run.
        /// </summary>
        private void RunOnGui(Action act)
        {
            CreateInvitationLinksVM.Dispatcher.BeginInvoke(act);
        }
    }
}
