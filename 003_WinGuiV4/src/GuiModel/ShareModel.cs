/*
 * Runs the share dialog for one tresor. It builds a ShareViewModel, attaches handlers to its
 * commands, does the tresor calls on background tasks through DoTaskAsync, and hands results back
 * to the view model's dispatcher through RunOnGui (posted) or RunOnGuiBlock (waited). There are
 * three flows. Member management rebuilds the Members collection in UpdateUserList. Email
 * invitations fall back to an invitation link for addresses that could not be invited. Live links
 * are handled by StartWork and PrepareLink, which reserve a link and store preparedLinkId,
 * preparedResult and preparedLinkData; the Create command later activates that link.
 * BeforeStopEverything removes a reserved link that was never activated, and Dispose unsubscribes
 * and destroys any temporary tresor model.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Newtonsoft.Json;
using SmartFormat;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Converters;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using Roles = WinGuiV4.ViewModel.Roles;

namespace WinGuiV4.GuiModel
{
	/// <summary>
	/// Background work, the Guard wrapper and the GlobalCanRunProvider passed to tresor calls are
	/// not declared here; they are used as members of this instance. The base is constructed with
	/// true by both constructors.
	/// </summary>
	internal class ShareModel : DestroyableTaskGuard
	{
		/// <summary>
		/// Shows the balloon tip after a link is copied, and answers the existing-share queries in
		/// StartWork.
		/// </summary>
		private IEncryptedLinkManager encryptedLinkManager;

		public ShareViewModel ShareVM { get; set; }

		/// <summary>
		/// Starts as an invalid id instead of null, so BeforeStopEverything can test IsInvalid
		/// without a null check. PrepareLink replaces it only when it has just created a link that
		/// is not yet Ready.
		/// </summary>
		public IRuntimeId preparedLinkId = new Utilities.Dummies.DummyInvalidRuntimeId();
		/// <summary>
		/// Result of the last CreateLiveLink call in PrepareLink. The Create command reads it and
		/// passes a stored error straight through instead of calling InitLiveLink.
		/// </summary>
		private IGarrimexError preparedResult = null;
		/// <summary>
		/// Shared owner of the reserved link's state record. It is assigned together with
		/// preparedLinkId, read after a folder link is activated to raise LiveLinkChanged, and
		/// disposed in Dispose.
		/// </summary>
		private IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> preparedLinkData = null;

		/// <summary>
		/// Set to true once a prepared link has been activated. If it is still false,
		/// BeforeStopEverything removes the reserved link.
		/// </summary>
		public bool isLinkCreationSucceeded = false;
		/// <summary>
		/// Set by StartWork when it replaces tresor with a temporary model of the special
		/// encrypted-links tresor; Dispose then destroys that model.
		/// </summary>
		private bool tempTresorCreated;
		private UserSpecificObjects CurrentUser;
		/// <summary>
		/// Set by the first constructor when the tresor id is not in the holder's dictionary,
		/// because the model was then created here as a temporary one. Dispose destroys it.
		/// </summary>
		private bool shouldDestroyTresor;
		private TresorModel tresor;
		private IRuntimeId tresorId;
		private bool isFree;
		/// <summary>
		/// Compared with each member's email in UpdateUserList to mark the user's own row. It stays
		/// null when the second constructor is used.
		/// </summary>
		private string userEmail;
		private TresorPermissionType userPermission;
		private bool isDrmTresor;
		/// <summary>
		/// Connections returned by OnFullUserListChanged. BeforeStopEverything disconnects them and
		/// Dispose disposes them; the list is null until initCommands has awaited the subscription.
		/// </summary>
		private List<IConnection> fullUserconnections;
		/// <summary>
		/// Composite format text with two placeholders: {0} is the folder name and {1} is the
		/// access link. Paragraphs are separated by two Environment.NewLine sequences.
		/// </summary>
		internal static readonly string InviteEmailBody = "I would like to share my secure Zenlavo folder with you named: \"{0}\"" +
			Environment.NewLine + Environment.NewLine +"To access this folder click here: {1}" + 
			Environment.NewLine + Environment.NewLine + "You will be prompted to create a Zenlavo account. Remember to use the same email this invitation was sent to." +
			Environment.NewLine + Environment.NewLine + "Once in you will have access to all files and file updates for this secure folder.";

		/// <summary>
		/// Constructor for a dialog opened on an existing tresor. It resolves the tresor model,
		/// reads the caller's permission synchronously, creates the view model, subscribes to
		/// policy changes and starts the first member-list refresh. It then refreshes RMS states in
		/// the background, wires all command groups and loads the tresor-wide link info.
		/// initCommands and refreshLinkInfo return Tasks that are not awaited, so their work after
		/// the first await completes after the constructor has returned.
		/// </summary>
		public ShareModel(UserSpecificObjects currentUser, IRuntimeId trId, IEncryptedLinkManager linkMgr, string tresorName, bool isRms, string myEmail
			, bool isLinkDirectory, bool isLinkTresor, string tresorNameIfTresorLink, IRuntimeId editingLinkId = null, ALiveLinkData editingLinkData = null) : base(true)
		{
			encryptedLinkManager = linkMgr;

			CurrentUser = currentUser;
			// A tresor that is not open in the holder still needs a model for the dialog. Example:
			// a link dialog opened for an unloaded tresor id gets a temporary model, and
			// shouldDestroyTresor makes Dispose tear it down.
			if (!CurrentUser.TresorHolder.TresorDict.ContainsKey(trId))
			{
				shouldDestroyTresor = true;
				tresor = CurrentUser.TresorHolder.CreateTemporaryTresorModel(trId);
			}
			else
			{
				tresor = CurrentUser.TresorHolder.TresorDict[trId];
			}
			tresorId = trId;
			var perm = tresor.GetMyPermissionSlow();

			userEmail = myEmail;
			userPermission = perm;

			isDrmTresor = isRms;

			// A Basic subscription counts as free. isFree makes the Viewer and Editor role entries
			// carry the upgrade prompt, and it gates upgradeWnd.
			isFree = CurrentUser.Global.CloudInfo.GetSubscription() == SubscriptionType.Basic;
			// Only Manager and Owner count as admin for the view model. Editor and Viewer do not.
			var isAdmin = perm == TresorPermissionType.Manager || perm == TresorPermissionType.Owner;

			// A PolicyRestrictions entry is true when the action is allowed (PrepareLink refuses
			// when SharePublic is false), so the view model receives the negated values for public
			// sharing and link creation.
			ShareVM = new ShareViewModel(tresor, tresorName, userEmail, isAdmin, isRms, !CurrentUser.PolicyRestrictions[PolicyRestrictionType.SharePublic]
				, !CurrentUser.PolicyRestrictions[PolicyRestrictionType.LinkCreation], isLinkDirectory, isLinkTresor, tresorNameIfTresorLink, editingLinkId, editingLinkData);
			CurrentUser.SharePolicyChangedTo += CurrentUser_SharePolicyChangedTo;
			CurrentUser.LinkPolicyChangedTo += CurrentUser_LinkPolicyChangedTo;

			// Fills the member list at once from the current data. The background task below fills
			// it again after the RMS user states have been refreshed.
			ForceRefreshUserList();

			// RefreshRmsUserStates runs off the GUI thread. The second list refresh is posted back
			// so that the HasRmsCredentials flags are shown with current values.
			DoTaskAsync(() => {
				if(tresor != null)
				{
					tresor.RefreshRmsUserStates();
					RunOnGui(ForceRefreshUserList);
				}
			});

			initCommands();
			initInviteCommands();
			initLinkCommands();
			refreshLinkInfo();
		}

		/// <summary>
		/// Wires the Create command of the create-link view model and the Edit command of the
		/// edit-link view model. Both depend on the link reserved earlier by PrepareLink, through
		/// preparedLinkId and the prepared URL. Both end either in
		/// linkCreationSuccessfullyFinished, which opens the send-by-email screen, or in an error
		/// path that closes the dialog.
		/// </summary>
		private void initLinkCommands()
		{
			if (ShareVM.CreateLiveLinksVM != null) {
				ShareVM.CreateLiveLinksVM.GoToShareEmailsCommand = new DelegateCommand(arg =>
				{
					ShareVM.CurrentShareState = ShareState.InviteMembers;
				});
				// Validates the form on the GUI thread, logs the activation metric, and then
				// activates the reserved link on a background task. Folder links go through the
				// first branch and file links through the second.
				ShareVM.CreateLiveLinksVM.CreateCommand = new DelegateCommand(arg =>
				{
					#region basic checks
					// A null password passes this check, because null?.Length == 0 evaluates to
					// false. Only an empty password marks the field as invalid.
					if (ShareVM.CreateLiveLinksVM.IsPasswordForLink)
					{
						if (ShareVM.CreateLiveLinksVM.Password?.Length == 0)
						{
							ShareVM.CreateLiveLinksVM.IsPasswordForLinkInvalidated = true;
							return; // user must set password to be able to modify link validity
						}
					}
					// When a download count or an expiry is switched on but its text box is empty,
					// the command does nothing and gives no message.
					if (ShareVM.CreateLiveLinksVM.IsDownloadCountSettingEnabled && string.IsNullOrEmpty(ShareVM.CreateLiveLinksVM.DownloadCount))
					{
						return;
					}
					if(ShareVM.CreateLiveLinksVM.IsExpirationDateSet && string.IsNullOrEmpty(ShareVM.CreateLiveLinksVM.ExpireDays))
                    {
						return;
                    }
					// Metric logging is wrapped in a catch-all so that a logging failure cannot
					// stop the link creation. The link type is chosen in this order: tresor, then
					// folder, then file.
					try
					{
						UserSessionLogger.Instance.LogLinkMetricFullAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Activate, ShareVM.CreateLiveLinksVM.IsTresor ? LinkMetricType.tresor : ShareVM.CreateLiveLinksVM.IsDirectory ? LinkMetricType.folder : LinkMetricType.file, ShareVM.CreateLiveLinksVM.IsPasswordForLink
							, ShareVM.CreateLiveLinksVM.IsExpirationDateSet ? ShareVM.CreateLiveLinksVM.GetExpireDays() : 0, ShareVM.CreateLiveLinksVM.HasDownloadCount ? ShareVM.CreateLiveLinksVM.GetDownloadCount() : 0, false);
					}
					catch { }
					#endregion
					if (ShareVM.CreateLiveLinksVM.IsDirectory)
					{
						// Public sharing is checked again at the moment of creation, because
						// CurrentUser_SharePolicyChangedTo can change the policy while the dialog
						// is open.
						if (!CurrentUser.PolicyRestrictions[PolicyRestrictionType.SharePublic])
						{
							showError(EncryptedErrorType.PolicyConflict, GarrimexErrorCode.PublicSharingNotAllowed);
							ShareVM.CloseDialog();
							return;
						}
						// The form values are copied on the GUI thread before the task starts.
						// Folder links always have hasDownCount false and downCount 0, so they
						// never get a download limit. pass is null when there is no password and
						// is replaced by an empty SecureString in the call below.
						var relPath = ShareVM.CreateLiveLinksVM.RelPath;
						var exp = ShareVM.CreateLiveLinksVM.GetExpireDays();
						var hasExp = ShareVM.CreateLiveLinksVM.IsExpirationDateSet;
						var hasDownCount = false; var downCount = 0;
						var pass = ShareVM.CreateLiveLinksVM.IsPasswordForLink ? ShareVM.CreateLiveLinksVM.Password : null;
						DoTaskAsync(() =>
						{
							ShareVM.CreateLiveLinksVM.IsCreating = true;
							// Only NewTresorModel can activate live links. Any other model goes to
							// the else branch, which closes the dialog without creating anything.
							if (tresor is NewTresorModel)
							{
								IGarrimexError ret;
								var thisTresor = tresor as NewTresorModel;
								try
								{
									// A stored preparation error is reused instead of calling
									// InitLiveLink. The expiry is UTC now plus exp days; for
									// example, exp 7 gives a moment seven days from now. Without
									// an expiry, DateTime.MinValue is passed and hasExp tells the
									// tresor to ignore it.
									ret = preparedResult.IsError ? preparedResult : thisTresor.InitLiveLink(GlobalCanRunProvider, preparedLinkId, hasExp
									, hasExp ? DateTime.Now.ToUniversalTime() + TimeSpan.FromDays(exp) : DateTime.MinValue, hasDownCount, (uint)(hasDownCount ? downCount : 0), pass ?? new SecureString());
								}
								catch(IGarrimexError err)
								{
									ret = err;
									App.Current.Global.Log(true, "Failed to create live link! Reason: " + err.ErrorString, WinguiErrorCodes.InvitationLinkError
										, LogSeverity.Error, err);
								}
								catch (Exception ex)
								{
									ret = WinZenlavoError.CreateUnknownError("Failed to create live link.");
									App.Current.Global.Log(true, "Failed to create live link! Managed exception.", ex, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
								}
								// The URL is taken only when a link was actually reserved and
								// activated. In every other case url stays null.
								string url = null;
								if (preparedLinkId != null && !preparedLinkId.IsInvalid && !ret.IsError)
								{
									url = ShareVM.CreateLiveLinksVM.PreparedLinkUrl;
								}
								if (!ret.IsError)
								{
									// Subscribers receive the Ready state and the link data read
									// under the read lock. Any exception thrown by a handler is
									// swallowed so that it cannot undo the success path.
									try { LiveLinkChanged?.Invoke(tresorId, preparedLinkId, LinkState.Ready, preparedLinkData.ReadLockAction(rl => rl.Data)); } catch { }
									isLinkCreationSucceeded = true;
									setReady();
									// Invoke blocks this task until the clipboard has been set on
									// the GUI thread, so the copy happens before the balloon tip
									// and before the screen changes.
									RunOnGuiBlock(() =>
									{
										CommonUtils.ClipboardSetText(url);
									});
									try
									{
										encryptedLinkManager.ShowBalloonTipForEncryptedLinkCopy(ShareVM.CreateLiveLinksVM.RelPath, ShareVM.CreateLiveLinksVM.PreparedLinkUrl);
									}
									catch { }
									linkCreationSuccessfullyFinished();
									return;
								}
								else if (ret.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.LiveLinkSizeLimitExceeded)
								{
									showError(EncryptedErrorType.PolicyConflict, ret.ErrorString.ToGarrimexErrorCode());
									ShareVM.CloseDialog();
									return;
								}
								else if (ret.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.LiveLinkMonthlyLimitReached)
								{
									showError(EncryptedErrorType.MonthlyLimit, ret.ErrorString.ToGarrimexErrorCode());
									ShareVM.CloseDialog();
									return;
								}
								else if(ret.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.PolicyExpirationDateTooLong)
                                {
									showError(EncryptedErrorType.FileSize, ret.ErrorString.ToGarrimexErrorCode());
									ShareVM.CloseDialog();
									return;
                                }
								// Any other result is handled on the GUI thread. A cancelled
								// operation closes the dialog silently. Every other error closes
								// it and opens the file share error dialog, which receives the
								// plan's maximum file size and periodic creation count.
								RunOnGui(() =>
								{
									if (ret.IsError && ret.ErrorString.ToGarrimexErrorCode() != GarrimexErrorCode.OperationCancelled) // error in sharing
									{
										ShareVM.CloseDialog();
										MessageBoxShows.ShowFileShareErrorDialog(ret.ErrorString.ToGarrimexErrorCode(), Path.GetFileName(ShareVM.CreateLiveLinksVM.RelPath), CurrentUser.Global.CloudInfo.MaximumLiveLinkFileSize, CurrentUser.Global.CloudInfo.MaximumPeriodicLiveLinkCreationCount);
									}
									else // success
									{
										ShareVM.CloseDialog();
									}
								});
							}
							else
							{
								RunOnGui(() =>
								{
									ShareVM.CloseDialog();
								});
							}
						});
					}
					else
					{
						// File-link branch. The generating state is set before the task starts so
						// the UI changes at once. The download count is read here on the GUI
						// thread.
						UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_SSEL_Create);
						setGenerating();
						var hasDownCount = ShareVM.CreateLiveLinksVM.HasDownloadCount;
						var downCount = hasDownCount ? ShareVM.CreateLiveLinksVM.GetDownloadCount() : 0;
						DoTaskAsync(() =>
						{
							var id = tresorId;
							var tempNewTresor = tresor;

							IFileTransactions file = null;
							// gf starts out as an error, so if UseCloudBrowserOperations never
							// runs the callback, the task stops at the check below exactly as it
							// would for a failed file lookup.
							var gf = WinZenlavoError.CreateUnknownError("Not initialized.");
							tempNewTresor.UseCloudBrowserOperations(co =>
							{
								gf = co.GetFile(ShareVM.CreateLiveLinksVM.RelPath, out file);
							});
							if (gf.IsError)
							{
								return;
							}
							setGenerating();
							// The expiry is always computed. Whether the tresor uses it is decided
							// by the IsExpirationDateSet flag passed next to it.
							var exp = DateTime.Now.ToUniversalTime() + TimeSpan.FromDays(ShareVM.CreateLiveLinksVM.GetExpireDays());
							IGarrimexError ret;
							try
							{
								// If PrepareLink failed, its error becomes the result and no
								// activation is tried. Otherwise a non-empty password produces a
								// protected link and an extra metric, and an empty SecureString is
								// passed when no password was typed.
								if (!preparedResult.IsError)
								{
									if (ShareVM.CreateLiveLinksVM.Password != null && ShareVM.CreateLiveLinksVM.Password.Length > 0)
									{
										ret = tempNewTresor.InitLiveLink(GlobalCanRunProvider, preparedLinkId, ShareVM.CreateLiveLinksVM.IsExpirationDateSet, exp, hasDownCount, (uint)downCount, ShareVM.CreateLiveLinksVM.Password);
										UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_SSEL_PasswordProtectedCreate);
									}
									else
									{
										ret = tempNewTresor.InitLiveLink(GlobalCanRunProvider, preparedLinkId, ShareVM.CreateLiveLinksVM.IsExpirationDateSet, exp, hasDownCount, (uint)downCount, new SecureString());
									}
								}
								else
								{
									ret = preparedResult;
								}
							}
							catch (IGarrimexError err)
							{
								ret = err;
							}
							catch (Exception ex)
							{
								ret = WinZenlavoError.CreateUnknownError("Failed to create live link.");
								CurrentUser.Global.Log(true, "Failed to create share! Managed exception.", ex, WinguiErrorCodes.FileShareError, LogSeverity.Error);
							}
							if (ret.IsError)
							{
								CurrentUser.Global.Log(true, "Failed to create share! " + ret.ErrorString, WinguiErrorCodes.FileShareError, LogSeverity.Error);
							}
							var id2 = preparedLinkId;
							if (!ret.IsError)
							{
								isLinkCreationSucceeded = true;
								// PreparedLinkUrl is filled by PrepareLink. If it is null, the
								// link counts as created but the user cannot receive it, so the
								// dialog shows the failed state and closes.
								string fullShareUrl = ShareVM.CreateLiveLinksVM.PreparedLinkUrl;
								if (fullShareUrl != null)
								{
									RunOnGuiBlock(() =>
									{
										// Runs on the GUI thread and waits there, because
										// failsafeCopyClipboard may open a modal window with the
										// link when the clipboard refuses the text.
										failsafeCopyClipboard(Path.GetFileName(ShareVM.CreateLiveLinksVM.RelPath), fullShareUrl);
									});
									linkCreationSuccessfullyFinished();
								}
								else
								{
									CurrentUser.Global.Log(true, "Failed to get share url!", WinguiErrorCodes.FileShareError, LogSeverity.Error);

									RunOnGui(() =>
									{
										setFailed();
										ShareVM.CloseDialog();
									});
								}
							}
							else if (ret.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.LiveLinkSizeLimitExceeded)
							{
								showError(EncryptedErrorType.PolicyConflict, ret.ErrorString.ToGarrimexErrorCode());
								closeDialogOnGui();
							}
							else if (ret.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.LiveLinkMonthlyLimitReached)
							{
								showError(EncryptedErrorType.MonthlyLimit, ret.ErrorString.ToGarrimexErrorCode());
								closeDialogOnGui();
							}
							else if (ret.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.PolicyExpirationDateTooLong)
							{
								showError(EncryptedErrorType.FileSize, ret.ErrorString.ToGarrimexErrorCode());
								closeDialogOnGui();
							}
							else
							{
								RunOnGui(() =>
								{
									if (ret.IsError && ret.ErrorString.ToGarrimexErrorCode() != GarrimexErrorCode.OperationCancelled) // error in sharing
									{
										ShareVM.CloseDialog();
										MessageBoxShows.ShowFileShareErrorDialog(ret.ErrorString.ToGarrimexErrorCode(), Path.GetFileName(ShareVM.CreateLiveLinksVM.RelPath), CurrentUser.Global.CloudInfo.MaximumLiveLinkFileSize, CurrentUser.Global.CloudInfo.MaximumPeriodicLiveLinkCreationCount);
									}
									else // success
									{
										ShareVM.CloseDialog();
									}
								});
							}
						});
					}
				});
			}
			// Edit flow for an existing live link. It reuses the create view model's command for
			// moving to the invite screen, so CreateLiveLinksVM must also be set whenever
			// EditLiveLinksVM is.
			if(ShareVM.EditLiveLinksVM != null)
            {
				ShareVM.EditLiveLinksVM.GoToShareEmailsCommand = ShareVM.CreateLiveLinksVM.GoToShareEmailsCommand;
				ShareVM.EditLiveLinksVM.EditCommand = new DelegateCommand(arg =>
				{
					// Works out whether the password changes and what to send. pass is the typed
					// text, or empty when the password is switched off. passModified is true when
					// the password is switched off or the typed text differs from the placeholder
					// shown for an existing password. Example: the user leaves the placeholder
					// untouched, so passModified becomes false and an empty string is sent, which
					// keeps the stored password.
					var exp = ShareVM.EditLiveLinksVM.GetExpireDays();
					var hasDc = ShareVM.EditLiveLinksVM.HasDownloadCount; var dc = hasDc ? ShareVM.EditLiveLinksVM.GetDownloadCount() : 0;
					var pass = ShareVM.EditLiveLinksVM.IsPasswordForLink ? ShareVM.EditLiveLinksVM.Password : new SecureString();
					var passModified = !ShareVM.EditLiveLinksVM.IsPasswordForLink || !pass.SecureStringEquals(WinGuiV4.Windows.CreateLiveLinksWindow.FakePasswordSecureString);
					if(!passModified)
                    {
						pass = new SecureString(); // the fake placeholder password must not be sent, so an empty one is used
                    }
					// When PasswordSetAndModification is false, an empty password with protection
					// switched on is refused with a warning, and switching protection off counts
					// as no change. When it is true, an emptied text box keeps the original
					// password.
					if(!ShareVM.EditLiveLinksVM.PasswordSetAndModification)
                    {
						if(ShareVM.EditLiveLinksVM.IsPasswordForLink && pass.Length == 0)
                        {
							MessageBoxShows.ShowUnknownErrorDialog(Resources.LiveLink_EmptyPasswordModification, Resources.MessageBox_OK, MessageBoxIconTypes.Warning, false);
							return;
                        } else if(!ShareVM.EditLiveLinksVM.IsPasswordForLink)
                        {
							passModified = false;
                        }
                    } else if(ShareVM.EditLiveLinksVM.IsPasswordForLink && pass.Length == 0)
                    {
						passModified = false; // keep original if pass set but emptied in textbox
						pass = new SecureString();
                    }
					var hasExp = ShareVM.EditLiveLinksVM.IsExpirationDateSet;
					DoTaskAsync(() =>
					{
						if (tresor is NewTresorModel)
						{
							var thisTresor = tresor as NewTresorModel;
							ShareVM.EditLiveLinksVM.IsModifying = true;
							IGarrimexError ret = null;
							try
							{
								// ModifyLiveLink receives the link id loaded into the edit view
								// model. The expiry is derived exactly as in the create flow: UTC
								// now plus the chosen days, or DateTime.MinValue when there is
								// none.
								ret = thisTresor.ModifyLiveLink(GlobalCanRunProvider, ShareVM.EditLiveLinksVM.IdIfModified, passModified, pass, hasExp
									, hasExp ? DateTime.Now.ToUniversalTime() + TimeSpan.FromDays(exp) : DateTime.MinValue, hasDc, (uint)(hasDc ? dc : 0));
								if (ret.IsError)
								{
									CurrentUser.Global.Log(true, "Failed to modify LIVE link!", WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, ret);
								}
							}
							catch(IGarrimexError err)
                            {
								ret = err;
								CurrentUser.Global.Log(true, "Failed to modify LIVE link!", WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, err);
							}
							catch (Exception ex)
							{
								App.Current.Global.Log(true, "Failed to modify LIVE link! Managed exception.", ex, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
							}
							// A failed modification switches the dialog to the error screen. That
							// screen has only a cancel button, and the button closes the dialog.
							if (ret != null && ret.IsError)
							{
								RunOnGui(() =>
								{
									ShowErrorState(Resources.LL_ModifyLinkFailedHeader, Resources.LL_ModifyLinkFailedDescription, false, "", Resources.MessageBox_OK, null, ShareVM.CloseDialog);
								});
							}
							else
							{
								// The balloon tip and the email screen both use the create view
								// model's path and URL, together with the edit view model's URL as
								// the fallback in linkCreationSuccessfullyFinished.
								try
								{
									encryptedLinkManager.ShowBalloonTipForEncryptedLinkCopy(ShareVM.CreateLiveLinksVM.RelPath, ShareVM.CreateLiveLinksVM.PreparedLinkUrl);
								}
								catch { }
								linkCreationSuccessfullyFinished();
							}
						}
						else
						{
							RunOnGui(() =>
							{
								ShareVM.CloseDialog();
							});
						}
					});
				});
			}
		}
		/// <summary>
		/// Moves the dialog to the send-by-email screen. The URL comes from the create view model
		/// and falls back to the edit view model's URL when it is empty. The password flag needs
		/// the protection switch to be on and a non-empty password, and &amp;&amp; stops before
		/// Password is read when the switch is off. Tresor links show the tresor name instead of a
		/// path.
		/// </summary>
		private void linkCreationSuccessfullyFinished()
        {
			ShareVM.SendLinkInEmailVM.LinkUrl = string.IsNullOrEmpty(ShareVM.CreateLiveLinksVM.PreparedLinkUrl) ? ShareVM.EditLiveLinksVM.PreparedLinkUrl : ShareVM.CreateLiveLinksVM.PreparedLinkUrl;
			ShareVM.SendLinkInEmailVM.IsPasswordProtected = ShareVM.CreateLiveLinksVM.IsPasswordForLink && ShareVM.CreateLiveLinksVM.Password.Length > 0;
			ShareVM.SendLinkInEmailVM.RelPath = ShareVM.CreateLiveLinksVM.IsTresor ? ShareVM.CreateLiveLinksVM.TresorName : ShareVM.CreateLiveLinksVM.RelPath;
			ShareVM.SendLinkInEmailVM.IsFromActivation = true;
			ShareVM.CurrentShareState = ShareState.SendLinkInEmail;
		}
		/// <summary>
		/// Reserves a live link for the create view model's RelPath. The checks run in this order
		/// on the caller's thread: reader account (upgrade prompt, then close), public sharing
		/// policy (error, then close), a model that is not a NewTresorModel (log only, the dialog
		/// stays open), and an RMS tresor (error, then close). The reservation itself runs inside
		/// DoTaskAsync, and its result is not awaited here.
		/// </summary>
		public async Task PrepareLink()
		{
			if(CurrentUser.IsReader)
            {
				bool showMessage = await MessageBoxShows.ShowUpgradeToProDialog(Resources.ELC_CantCreateEncryptedLinksWithReader, Resources.ELC_UpgradeYourPlan,
					Resources.MessageBox_Upgrade, Resources.MessageBox_Later);
				if (showMessage)
				{
					CommonUtils.NavigateToUpgradeSite(CurrentUser.Global, UpgradeMetricsType.UpgradeMetrics_General);
				}
				ShareVM.CloseDialog();
				return;
			}
			if (!CurrentUser.PolicyRestrictions[PolicyRestrictionType.SharePublic])
			{
				showError(EncryptedErrorType.PolicyConflict, GarrimexErrorCode.PublicSharingNotAllowed);
				ShareVM.CloseDialog();
				return;
			}
			var nt = tresor as NewTresorModel;
			if (nt == null)
			{
				CurrentUser.Global.Log(true, "Failed to prepare link! Tresor is null!", WinguiErrorCodes.LiveLinkError, LogSeverity.Error);
				return;
			}
			if (nt.IsRmsTresorSlow)
			{
				MessageBoxShows.ShowUnknownErrorDialog(Resources.LL_DrmTresorsForbidden, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
				ShareVM.CloseDialog();
				return;
			}
			DoTaskAsync<Task>(async () =>
			{
				try
				{
					IRuntimeId invLinkId = null;
					IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> linkData = null;
					bool isExisting = false;
					if (ShareVM == null || ShareVM.CreateLiveLinksVM == null)
					{
						CurrentUser.Global.Log(true, "Failed to prepare link! ShareVM or ShareVM.CreateLiveLinksVM is null!", WinguiErrorCodes.LiveLinkError, LogSeverity.Error);
						return;
					}
					var relPath = ShareVM.CreateLiveLinksVM.RelPath;
					try
					{
						// The call reports whether a link already existed for the path, along with
						// its id and its shared state record. An exception is logged, and the
						// following check decides whether anything usable came back.
						preparedResult = nt.CreateLiveLink(GlobalCanRunProvider, relPath, out isExisting, out invLinkId, out linkData);
					}
					catch (IGarrimexError err)
					{
						CurrentUser.Global.Log(true, "Failed to create live link! " + err.ErrorString, WinguiErrorCodes.LiveLinkError, LogSeverity.Error, err);
					}
					catch (Exception ex)
					{
						CurrentUser.Global.Log(true, "Failed to create live link!", ex, WinguiErrorCodes.LiveLinkError, LogSeverity.Error);
					}
					if (linkData == null)
					{
						CurrentUser.Global.Log(true, "Failed to prepare link! Got linkData is null!", WinguiErrorCodes.LiveLinkError, LogSeverity.Error);
						return;
					}
					LinkState state = await linkData.ReadLockActionAsync(rl => rl.GetState());
					// There are three outcomes. A newly created link that is not yet Ready is
					// stored for the Create command. An existing Ready link is shown directly on
					// the email screen. Everything else, including errors and an existing link
					// that is not Ready, goes to the error screen.
					if (!preparedResult.IsError && !isExisting && state != LinkState.Ready)
					{
						ShareVM.CreateLiveLinksVM.PreparedLinkUrl = (await linkData.ReadLockActionAsync(rl => rl.Data.Url)).ToStringFromSecureString();
						preparedLinkId = invLinkId;
						preparedLinkData = linkData;
					}
					else if (isExisting && state == LinkState.Ready)
					{
						if (!preparedResult.IsError)
						{
							IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>> links = null;
							try
							{
								// preparedResult is reset to no-error because the path does
								// already have a usable link.
								preparedResult = WinZenlavoError.CreateNoError();
								links = await tresor.GetLiveLinks();
								var link = links.First(x => x.Value.ReadLockAction(rl => CommonUtils.RelPathEquals(relPath, rl.Data.RelPath)));
								ALiveLinkData staticData = link.Value.ReadLockAction(rl => rl.Data);
								link.Value.ReadLockAction(rl => rl.GetState());
								ShareVM.CreateLiveLinksVM.PreparedLinkUrl = staticData.Url.ToStringFromSecureString();
								ShareVM.SendLinkInEmailVM.IsDirectoryLink = staticData.IsDirectory;
								ShareVM.SendLinkInEmailVM.LinkUrl = staticData.Url.ToStringFromSecureString();
								ShareVM.SendLinkInEmailVM.RelPath = staticData.RelPath;
								ShareVM.SendLinkInEmailVM.IsTresorLink = staticData.IsDirectory && string.IsNullOrEmpty(staticData.RelPath);
								ShareVM.SendLinkInEmailVM.IsFromActivation = true;
								ShareVM.CurrentShareState = ShareState.SendLinkInEmail;
							}
							catch (IGarrimexError err)
							{
								CurrentUser.Global.Log(true, "Failed to create live link! " + err.ErrorString, WinguiErrorCodes.LiveLinkError, LogSeverity.Error, err);
								setFailed();
								ShowErrorState(Resources.LL_FailedToActivateHeader, Resources.LL_FailedToActivateDescription, false, "", Resources.MessageBox_Cancel, null, () =>
								{
									ShareVM.CloseDialog();
								});
							}
							catch (Exception ex)
							{
								CurrentUser.Global.Log(true, "Failed to create live link!", ex, WinguiErrorCodes.LiveLinkError, LogSeverity.Error);
								setFailed();
								ShowErrorState(Resources.LL_FailedToActivateHeader, Resources.LL_FailedToActivateDescription, false, "", Resources.MessageBox_Cancel, null, () =>
								{
									ShareVM.CloseDialog();
								});
							}
							finally
							{
								// Every owner returned by GetLiveLinks is disposed whether or not
								// the lookup succeeded. Disposal errors are ignored so they cannot
								// hide the result above.
								try
								{
									if (links != null)
									{
										foreach (var link in links)
										{
											link.Value.SafeDispose();
										}
										links.Clear();
									}
								}
								catch { }
							}
						}
						else
						{
							CurrentUser.Global.Log(true, "Failed to create live link! " + preparedResult.ErrorString, WinguiErrorCodes.LiveLinkError, LogSeverity.Error, preparedResult);
							setFailed();
							ShowErrorState(Resources.LL_FailedToActivateHeader, Resources.LL_FailedToActivateDescription, false, "", Resources.MessageBox_Cancel, null, () =>
							{
								ShareVM.CloseDialog();
							});
						}
					}
					else
					{
						CurrentUser.Global.Log(true, "Failed to create live link! " + preparedResult.ErrorString, WinguiErrorCodes.LiveLinkError, LogSeverity.Error, preparedResult);
						setFailed();
						ShowErrorState(Resources.LL_FailedToActivateHeader, Resources.LL_FailedToActivateDescription, false, "", Resources.MessageBox_Cancel, null, () =>
						{
							ShareVM.CloseDialog();
						});
					}
				}
				catch (NullReferenceException ex)
				{
					CurrentUser.Global.Log(true, "Failed to prepare link! Unknown nullreference!", ex, WinguiErrorCodes.LiveLinkError, LogSeverity.Error);
				}
				catch (Exception ex)
				{
					CurrentUser.Global.Log(true, "Failed to prepare link! Exception!", ex, WinguiErrorCodes.LiveLinkError, LogSeverity.Error);
				}
			});
		}
		/// <summary>
		/// The six state setters below write the create view model's four progress flags.
		/// setGenerating leaves IsCreated as it is. setPreActivate and setFailed write the same
		/// values and differ only in name at the call sites.
		/// </summary>
		private void setUploading()
        {
			ShareVM.CreateLiveLinksVM.IsUploading = true;
			ShareVM.CreateLiveLinksVM.IsInitializing = false;
			ShareVM.CreateLiveLinksVM.IsCreated = false;
			ShareVM.CreateLiveLinksVM.IsCreating = false;
		}
		private void setInitializing()
		{
			ShareVM.CreateLiveLinksVM.IsUploading = false;
			ShareVM.CreateLiveLinksVM.IsInitializing = true;
			ShareVM.CreateLiveLinksVM.IsCreated = false;
			ShareVM.CreateLiveLinksVM.IsCreating = false;
		}
		private void setGenerating()
		{
			ShareVM.CreateLiveLinksVM.IsUploading = false;
			ShareVM.CreateLiveLinksVM.IsInitializing = false;
			ShareVM.CreateLiveLinksVM.IsCreating = true;
		}
		private void setReady()
		{
			ShareVM.CreateLiveLinksVM.IsUploading = false;
			ShareVM.CreateLiveLinksVM.IsInitializing = false;
			ShareVM.CreateLiveLinksVM.IsCreated = true;
			ShareVM.CreateLiveLinksVM.IsCreating = false;
		}
		private void setPreActivate()
		{
			ShareVM.CreateLiveLinksVM.IsUploading = false;
			ShareVM.CreateLiveLinksVM.IsInitializing = false;
			ShareVM.CreateLiveLinksVM.IsCreated = false;
			ShareVM.CreateLiveLinksVM.IsCreating = false;
		}
		private void setFailed()
		{
			ShareVM.CreateLiveLinksVM.IsUploading = false;
			ShareVM.CreateLiveLinksVM.IsInitializing = false;
			ShareVM.CreateLiveLinksVM.IsCreating = false;
			ShareVM.CreateLiveLinksVM.IsCreated = false;
		}
		/// <summary>
		/// Shows the uploading state, blocks the current thread for one second, and then runs
		/// StartWork again from the beginning. The callers run it from inside background tasks.
		/// </summary>
		private void restartWork()
        {
			setUploading();
			Thread.Sleep(1000);
			StartWork();
        }
		/// <summary>
		/// Gets a file ready for a live link before PrepareLink or the Create command runs. It
		/// first makes sure the cloud info allows live links. In tresor mode it uploads a local
		/// file into the special encrypted-links tresor and then calls PrepareLink. Otherwise it
		/// checks for an existing share, for permission and for file availability, and ends in the
		/// pre-activate state. Retryable failures go back through restartWork.
		/// </summary>
		internal void StartWork()
        {
			DoTaskAsync<Task>(async () =>
             {
				 setUploading();
				 try
				 {
					 // Cloud info is refreshed only when it currently denies live links, and
					 // failures of that refresh are ignored. The check is then repeated with
					 // whatever the info holds afterwards.
					 if (!CurrentUser.Global.CloudInfo.IsAllowedToCreateLiveLinks)
					 {
						 CurrentUser.Global.ExecuteGetCloudInfo(CloudInfoRefreshMode.WaitForNetworkIfNecessary, "createencryptedlink");
					 }
				 }
				 catch { }
				 if (!CurrentUser.Global.CloudInfo.IsAllowedToCreateLiveLinks)
				 {
					 showError(EncryptedErrorType.PolicyConflict, GarrimexErrorCode.LiveLinkPolicyDenied);
					 RunOnGuiBlock(() =>
					 {
						 ShareVM.CloseDialog();
					 });
					 return;
				 }
				 IFileTransactions innerFile = null;
				 if (ShareVM.CreateLiveLinksVM.IsEncryptedLinksTresorMode)
				 {
					 string fullPath = ShareVM.CreateLiveLinksVM.FullPathIfLocalFile;
					 try
					 {
						 // The size is read from the local file for display only. If the file
						 // cannot be read, the previous FileSizeInBytes value is kept.
						 var fi = new FileInfo(fullPath);
						 long flen = fi.Length;
						 ShareVM.CreateLiveLinksVM.FileSizeInBytes = (ulong)flen;
					 }
					 catch { }
					 TresorModel tr = null;
					 var crSpecialRes = CurrentUser.TresorHandler.CreateOrGetSpecialTresor(GlobalCanRunProvider, SpecialTresorType.EncryptedLinks, out IRuntimeId srcSpecialTresorId, out bool isThatPlural);
					 if (crSpecialRes.IsError)
					 {
						 // showError returns true only when the user picks retry in the error
						 // window. In that case the whole flow starts again; otherwise the dialog
						 // closes.
						 if(showError(EncryptedErrorType.UploadFailed, crSpecialRes.ErrorString.ToGarrimexErrorCode()))
                         {
							 restartWork();
                         }
						 else
                         {
							 RunOnGuiBlock(() =>
							 {
								 ShareVM.CloseDialog();
							 });
						 }
						 return;
					 }
					 // From here on, tresor refers to a temporary model of the special tresor.
					 // tempTresorCreated makes Dispose destroy it, and every later call,
					 // PrepareLink included, goes to this model.
					 tr = CurrentUser.TresorHolder.CreateTemporaryTresorModel(srcSpecialTresorId);
					 tresor = tr;
					 tempTresorCreated = true;
					 // Errors from this check are logged. The flow stops only for the codes the
					 // view model recognises through IsKnownPreError.
					 var ns = tr.CanUploadAndCreateEncryptedLink(fullPath);
					 if (ns.IsError)
					 {
						 CurrentUser.Global.Log(true, "Failed to query canadhocuploadandshare!", WinguiErrorCodes.FileShareError, LogSeverity.Error, ns);
					 }
					 if (ShareVM.CreateLiveLinksVM.IsKnownPreError(ns.ErrorString.ToGarrimexErrorCode()))
					 {
						 showError(EncryptedErrorType.EarlyCheckError, ns.ErrorString.ToGarrimexErrorCode());
						 ShareVM.CloseDialog();
						 return;
					 }
					 using (CurrentUser.UserHandler.DisableGamification())
					 {
						 CloudBrowserOperations cloudOperations = null;
						 try
						 {
							 cloudOperations = new CloudBrowserOperations(tr, CurrentUser);
							 string uploaded = null;
							 // Uploads into a random folder and reports progress through
							 // uploadProgressChanged. A cancelled upload and
							 // FileSharedFileOverWrite do not stop the flow, which goes on with
							 // the uploaded path.
							 var upRes = cloudOperations.UploadFileToRandomFolder(fullPath, out uploaded, 3, 500, uploadProgressChanged, GlobalCanRunProvider);
							 if (upRes.IsError && upRes.ErrorString.ToGarrimexErrorCode() != GarrimexErrorCode.OperationCancelled &&
								 upRes.ErrorString.ToGarrimexErrorCode() != GarrimexErrorCode.FileSharedFileOverWrite)
							 {
								 if(showError(EncryptedErrorType.UploadFailed, upRes.ErrorString.ToGarrimexErrorCode()))
                                 {
									 restartWork();
									 return;
                                 }
								 RunOnGuiBlock(() =>
								 {
									 ShareVM.CloseDialog();
								 });
								 return;
							 }
							 // RelPath is replaced by the uploaded path, so that PrepareLink and
							 // the Create command work on the uploaded copy and not on the local
							 // file path.
							 ShareVM.CreateLiveLinksVM.RelPath = uploaded;
							 var innerFileRes = cloudOperations.GetFile(uploaded, out innerFile);
							 if (innerFileRes.IsError)
							 {
								 if (innerFileRes.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.OperationCancelled)
								 {
									 return;
								 }
								 if (showError(EncryptedErrorType.UploadFailed, innerFileRes.ErrorString.ToGarrimexErrorCode()))
								 {
									 restartWork();
									 return;
								 }
								 RunOnGuiBlock(() =>
								 {
									 ShareVM.CloseDialog();
								 });
								 return;
							 }
							 // Awaited inside the using block, so DisableGamification stays in
							 // force while the link is being reserved.
							 await PrepareLink();
						 }
						 catch (IGarrimexError err)
						 {
							 CurrentUser.Global.Log(true, "File upload error when creating EL. " + err.ErrorString, WinguiErrorCodes.FileShareError, LogSeverity.Error, err);
						 }
						 finally
						 {
							 cloudOperations?.DestroyAsync();
						 }
					 }
				 }
				 else
				 {
					 // Non-upload path: the file already exists in the tresor. This first lookup
					 // only provides innerFile for the existing-share check, and its error result
					 // is not inspected.
					 string relPath = ShareVM.CreateLiveLinksVM.RelPath;
					 setInitializing();
					 CloudBrowserOperations cloudOperations = null;
					 try
					 {
						 cloudOperations = new CloudBrowserOperations(tresor, CurrentUser);
						 cloudOperations.GetFile(relPath, out innerFile);
					 }
					 finally
					 {
						 cloudOperations?.DestroyAsync();
					 }
					 // A share that already exists for the file and has not expired leads to a
					 // choice: copy its URL or modify it. The lambda is async void, so
					 // RunOnGuiBlock returns once the question is shown and the task returns
					 // without waiting for the answer.
					 if (encryptedLinkManager.IsExistingShare(innerFile, tresor, out IRuntimeId shareId))
					 {
						 AEncryptedLinkData existingLinkData = await encryptedLinkManager.GetShareDataForSharedFileId(tresorId, shareId);
						 if (!existingLinkData.IsExpired())
						 {
							 RunOnGuiBlock(async () =>
							 {
								 // A true result is the copy choice, the first button, and false
								 // is the modify choice. Modifying closes this dialog and hands
								 // over to the link manager's own modify flow.
								 bool sel = await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.ELC_LinkExistsProposal, Resources.ELC_CopyToClipboard, Resources.MessageBox_Modify, MessageBoxIconTypes.Warning);
								 if (!sel)
								 {
									 ShareVM.CloseDialog();
									 encryptedLinkManager.ModifyShare(relPath, shareId, tresorId);
								 }
								 else
								 {
									 var url = await encryptedLinkManager.GetShareUrlForSharedFileId(tresorId, shareId);
									 if (!string.IsNullOrEmpty(url))
									 {
										 failsafeCopyClipboard(Path.GetFileName(relPath), url);
										 ShareVM.CloseDialog();
										 encryptedLinkManager.ShowBalloonTipForEncryptedLinkCopy(Path.GetFileName(relPath), url);
									 }
									 else
									 {
										 CurrentUser.Global.Log(true, "Failed to get share url!", WinguiErrorCodes.FileShareError, LogSeverity.Error);
										 setFailed();
										 ShareVM.CloseDialog();
									 }
								 }
							 });
							 return;
						 }
					 }

					 // Only the error result is used from this check. Known pre-errors stop the
					 // flow with an early-check error window.
					 var canCreateErr = tresor.CanCreateEncryptedLink(innerFile, out bool hasExplicitPermission, out IRuntimeId permittingConstraintId);
					 if (canCreateErr.IsError)
					 {
						 CurrentUser.Global.Log(true, "Failed to query canadhocuploadandshare!", WinguiErrorCodes.FileShareError, LogSeverity.Error, canCreateErr);
					 }
					 if (ShareVM.CreateLiveLinksVM.IsKnownPreError(canCreateErr.ErrorString.ToGarrimexErrorCode()))
					 {
						 showError(EncryptedErrorType.EarlyCheckError, canCreateErr.ErrorString.ToGarrimexErrorCode());
						 ShareVM.CloseDialog();
						 return;
					 }

					 // A second file lookup, whose error decides whether the user may retry. Its
					 // CloudBrowserOperations instance is destroyed even when GetFile throws.
					 IGarrimexError getFileErr;
					 cloudOperations = null;
					 try
					 {
						 cloudOperations = new CloudBrowserOperations(tresor, CurrentUser);
						 getFileErr = cloudOperations.GetFile(relPath, out innerFile);
					 }
					 finally
					 {
						 cloudOperations?.DestroyAsync();
					 }
					 if(getFileErr.IsError)
                     {
						 bool decision = false;
						 Task asked = null;
						 // The async lambda is wrapped in a Func<Task> and invoked inside Invoke,
						 // so its Task can be captured and awaited on this background thread until
						 // the user answers. Example: CloudIsInTransition asks whether to try
						 // again; a deleted item only informs and leaves decision false.
						 RunOnGuiBlock(() => asked = ((Func<Task>)(async () => 
						 {
							 if (getFileErr.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.CloudIsInTransition)
							 {
								 decision = await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.ELC_SyncUploadInProgress, Resources.MessageBox_TryAgain, Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning);
							 }
							 else if(getFileErr.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.LiveObjectInTransitionState
								 || getFileErr.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.DeletedItem 
								 || getFileErr.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.FileOpenedByApplication)
                             {
								 decision = false;
								 await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.ELC_GetFileFailedDeleted, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
							 }
							 else
                             {
								 decision = await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.ELC_GetFileFailedRetry, Resources.MessageBox_TryAgain, Resources.MessageBox_Cancel, MessageBoxIconTypes.Error);
							 }
						 }))());
						 // If the GUI dispatcher is missing, asked stays null and a completed task
						 // is awaited instead, so decision stays false and the dialog is closed.
						 await (asked ?? Task.FromResult(0));
						 if(decision)
                         {
							 restartWork();
                         }
						 else
                         {
							 ShareVM.CloseDialog();
						 }
						 return;
					 }
				 }
				 // Reached only after the file checks passed (upload path) or when the tresor-mode
				 // branch finished without an early return. The pre-activate state is posted to
				 // the GUI thread.
				 RunOnGui(() =>
				 {
					 setPreActivate();
				 });
			 });
        }
		/// <summary>
		/// Maps an upload fraction to a percentage plus one, capped at 100. Examples: 0 gives 1,
		/// 0.5 gives 51, and 1.0 gives 101, which is capped to 100.
		/// </summary>
		private void uploadProgressChanged(double progress)
		{
			ShareVM.CreateLiveLinksVM.FileUploadProgress = Math.Min(100, (int)(progress * 100) + 1);
		}
		private void closeDialogOnGui()
        {
			RunOnGuiBlock(() =>
			{
				ShareVM.CloseDialog();
			});
		}
		/// <summary>
		/// Shows the modal encrypted-link error window on the GUI thread and waits for it. The
		/// window receives the maximum live-link file size formatted in MB and whether the plan is
		/// Business. A cancelled operation returns false without any window. The method returns
		/// true only when the window's result is true, which callers treat as a retry.
		/// </summary>
		private bool showError(EncryptedErrorType encryptedErrorType, GarrimexErrorCode err)
		{
			if(err == GarrimexErrorCode.OperationCancelled)
            {
				return false;
            }
			bool? ret = false;
			RunOnGuiBlock(() =>
			{
				var em = new EncryptedErrorMessageViewModel(encryptedErrorType, CommonUtils.FormatBytes(CurrentUser.Global.CloudInfo.MaximumLiveLinkFileSize, "MB", true), CurrentUser.Global.CloudInfo.GetSubscription() == SubscriptionType.Business, err);
				var wnd = new EncryptedErrorMessage { DataContext = em };
				ret = wnd.ShowDialogEx(App.Current.MainWindow);
			});
			if(!(ret ?? false))
            {
				return false;
            }
			return ret != null;
		}
		/// <summary>
		/// Must run on the GUI thread, because it may open a window. If the clipboard rejects the
		/// URL, a modal window shows the link for manual copying and the method returns false;
		/// otherwise the balloon tip is shown. Both outcomes mark the link as created.
		/// </summary>
		private bool failsafeCopyClipboard(string fileName, string fullUrl)
		{
			if (!CommonUtils.ClipboardSetText(fullUrl))
			{
				ShareVM.CreateLiveLinksVM.IsCreated = true;
				ShareVM.CreateLiveLinksVM.IsCreating = false;
				var c = new EncryptedLinkCopyWindow{ LinkText = fullUrl };
				c.ShowDialogEx(App.Current.MainWindow);
				return false;
			}
			else
			{
				encryptedLinkManager.ShowBalloonTipForEncryptedLinkCopy(Path.GetFileName(fileName), fullUrl);
				ShareVM.CreateLiveLinksVM.IsCreated = true;
				ShareVM.CreateLiveLinksVM.IsCreating = false;
				return true;
			}
		}

		/// <summary>
		/// Wires the invitation commands. One command sends the invitation link by email for the
		/// addresses that could not be invited; the other invites users by email and hands those
		/// that failed to createLink.
		/// </summary>
		private void initInviteCommands()
		{
			ShareVM.InviteMembersVM.SendLinkEmailCommand = new DelegateCommand(arg =>
			{
				// The pending addresses are joined with a trailing separator. Example: two
				// addresses a and b become "a;b;".
				string ar = "";
				foreach(var mem in ShareVM.InviteMembersVM.NotInvitedMembers)
                {
					ar += mem + ";";
                }
				ShareVM.CurrentShareState = ShareState.SendLinkInEmail;
				ShareVM.SendLinkInEmailVM.LinkUrl = ShareVM.InviteMembersVM.Link;
				ShareVM.SendLinkInEmailVM.RelPath = ShareVM.TresorName;
				ShareVM.SendLinkInEmailVM.IsOnEmailProvidersScreen = true;
				ShareVM.SendLinkInEmailVM.IsInvitationLinkMode = true;
				ShareVM.SendLinkInEmailVM.IsPasswordProtected = false;
				ShareVM.SendLinkInEmailVM.OptionalRecipients = ar;
				ShareVM.SendLinkInEmailVM.OptionalShareMessage = ShareVM.InviteMembersVM.OptionalShareMessage;
				CommonUtils.ClipboardSetText(ShareVM.InviteMembersVM.Link);
				encryptedLinkManager.ShowBalloonTipForEncryptedLinkCopy(ShareVM.TresorName, ShareVM.InviteMembersVM.Link);
			});
			ShareVM.InviteMembersVM.SendInvitation = new AsyncDelegateCommand(async (obj) =>
			{
				// Every new address gets the one role selected in the dialog. A duplicate email in
				// NewUsers makes Add throw before any invitation is sent.
				var inviteDict = new Dictionary<string, Roles>();
				foreach(var item in ShareVM.InviteMembersVM.NewUsers)
				{
					inviteDict.Add(item.Email, ShareVM.InviteMembersVM.SelectedNewRole.Role);
				}
				// The double await waits first for DoTaskAsync and then for the Task returned by
				// the async lambda, so the command completes only after the whole invitation has
				// finished.
				await await this.DoTaskAsync<Task>(async () => {
					ShareVM.InviteMembersVM.Inviting = true;
					IDictionary<string, TresorPermissionType> notInviteds = null;
					IGarrimexError ret;
					try
					{
						if (ShareVM.InviteMembersVM.ComingFromNewTresorDialog)
						{
							UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_NewTresor_Invite_InviteCount, inviteDict.Count);
						}
						else
						{
							UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_Share_Invite_InviteCount, inviteDict.Count);
						}
						// notInviteds receives the addresses the tresor did not invite, each with
						// its permission. These are later turned into an invitation link.
						ret = tresor.InviteUsers(inviteDict, new SecureString(), ShareVM.InviteMembersVM.OptionalShareMessage, false, out notInviteds);
					}
					catch (IGarrimexError err)
					{
						ret = err;
					}
					catch (Exception ex)
					{
						CurrentUser.Global.Log(true, "Failed to invite user(s)!", ex, WinguiErrorCodes.InvitationError, LogSeverity.Error);
						ret = WinZenlavoError.CreateUnknownError("Failed to invite.");
					}
					ShareVM.InviteMembersVM.Inviting = false;
					if (!string.IsNullOrEmpty(ShareVM.InviteMembersVM.OptionalShareMessage))
					{
						UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_Share_Invite_ShareMessage);
					}
					if (ret.IsError)
					{
						CurrentUser.Global.Log(true, "Failed to invite user(s), reason: " + ret.ErrorString, WinguiErrorCodes.InvitationError, LogSeverity.Error, ret);
						RunOnGui(() =>
						{
							ShareVM.CloseDialog();
							MessageBoxShows.ShowUnknownErrorDialog(Resources.Invitation_FailedToInviteSomeUsers, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true);
						});
					}
					else
					{
						// The toast counts only the addresses that were invited. Example: 3
						// requested and 1 not invited gives 2 and the plural toast. With exactly 1
						// invited, the loop picks the first address that is not in notInviteds.
						int invitedCount = inviteDict.Count - (notInviteds != null ? notInviteds.Count : 0);
						if(invitedCount == 1)
                        {
							string emailOrUser = inviteDict.First().Key;
							if (notInviteds != null && notInviteds.Count > 0)
							{
								foreach(var invi in inviteDict)
                                {
									if(!notInviteds.Any(x => x.Key == invi.Key))
                                    {
										emailOrUser = invi.Key;
										break;
                                    }
                                }
							}
							ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_UserInvited, emailOrUser), MessageBoxIconTypes.Success);
						}
						else if(invitedCount > 1)
                        {
							ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_UsersInvited, invitedCount), MessageBoxIconTypes.Success);
                        }
						// Addresses that were not invited keep the dialog open for the invitation
						// link screen. Otherwise the dialog closes.
						if (notInviteds != null && notInviteds.Count > 0)
						{
							await createLink(notInviteds);
						}
						else
						{
							RunOnGui(() =>
							{
								ShareVM.CloseDialog();
							});
						}
						CurrentUser.UpdatePendingCount();
					}
				});
			});
			// The mail client configuration check is run off the GUI thread, and its result only
			// sets a view model flag.
			DoTaskAsync(() =>
			{
                ShareVM.InviteMembersVM.IsOutlookConfigured = ContextEnvironment.IsOutlookConfigured();
			});
		}
		/// <summary>
		/// Reloads the contacts used for email autocompletion. The reload runs inside Guard. An
		/// error result is logged, and an exception of another type leaves retRefr null so nothing
		/// happens. The list is replaced only when the refreshed contacts are not empty, so an
		/// empty result keeps the earlier list.
		/// </summary>
		private void refreshContacts()
        {
			IGarrimexError retRefr = null;
			try
			{
				Guard(() =>
				{
					retRefr = CurrentUser.ExecuteRefreshContacts(GlobalCanRunProvider);
				});
			}
			catch (IGarrimexError err)
			{
				retRefr = err;
			}
			catch (Exception ex)
			{
				CurrentUser.Global.Log(true, "Failed to refresh contacts!", ex, WinguiErrorCodes.UserListError, LogSeverity.Error);
			}
			if ((retRefr != null) && retRefr.IsError)
			{
				CurrentUser.Global.Log(true, "Failed to refresh contacts: " + retRefr.ErrorString, WinguiErrorCodes.UserListError, LogSeverity.Error);
				return;
			}
			if ((retRefr != null) && !retRefr.IsError)
			{
				RunOnGui(() =>
				{
					// The query is lazy: Any enumerates it once and AddRange enumerates it again,
					// reading each contact under its lock both times.
					var a = CurrentUser.UserHandler.ReadLockAction(rl => rl.GetContacts()).Items.Select(x => new CompletingUserViewModel(
						x.Value.ReadLockAction(rl => rl.Data.UserFirstName), x.Value.ReadLockAction(rl => rl.Data.UserLastName), x.Value.ReadLockAction(rl => rl.Data.UserEmail)));
					if (a != null && a.Any())
					{
						ShareVM.InviteMembersVM.FriendsesEmail = new ObservableCollection<CompletingUserViewModel>();
						ShareVM.InviteMembersVM.FriendsesEmail.AddRange(a);
					}
				});
			}
		}

		/// <summary>
		/// Returns at once when there is no tresor, as with the second constructor, and then none
		/// of the main-screen commands are wired. Otherwise it subscribes to member list changes
		/// and awaits the connections before anything else, so the commands exist only after that
		/// await has completed.
		/// </summary>
		private async Task initCommands()
		{
			if (tresor == null)
			{
				return;
			}
			var tkconn = tresor.OnFullUserListChanged(tresor_FullUserListChanged);
			fullUserconnections = await tkconn;
			// The autocompletion list is seeded from the contacts already loaded, and
			// refreshContacts then reloads them in the background.
			var a = CurrentUser.UserHandler.ReadLockAction(rl => rl.GetContacts()).Items.Select(x => new CompletingUserViewModel(
						x.Value.ReadLockAction(rl => rl.Data.UserFirstName), x.Value.ReadLockAction(rl => rl.Data.UserLastName), x.Value.ReadLockAction(rl => rl.Data.UserEmail)));
			ShareVM.InviteMembersVM.FriendsesEmail = new ObservableCollection<CompletingUserViewModel>();
			ShareVM.InviteMembersVM.FriendsesEmail.AddRange(a);
			DoTaskAsync(refreshContacts);
			
			// Reader accounts and a share policy that disables invitations both get an error
			// message and stay on the main screen.
			ShareVM.ShareMainVM.OpenUserInviteCommand = new DelegateCommand(async arg =>
			{
				UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Share_InviteMembers, LinkMetricType.tresor);
				if(CurrentUser.IsReader)
                {
					await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.ShareModel_ReaderCannotShare, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
					return;
                }
				if (ShareVM.ShareMainVM.InvitationDisabledByPolicy)
				{
					await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.SharePolicy_TresorCannotBeSharedHeader, Resources.MessageBox_OK, MessageBoxIconTypes.Error, description: Resources.SharePolicy_TresorCannotBeSharedBody);
					return;
				}
				ShareVM.CurrentShareState = ShareState.InviteMembers;
			});
			// The dialog switches to the create-link screen after PrepareLink returns.
			// PrepareLink's background work may later move it to the email screen or the error
			// screen.
			ShareVM.ShareMainVM.OpenLinkInviteCommand = new AsyncDelegateCommand(async arg =>
			{
				UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_FromShare, LinkMetricType.tresor);
				await PrepareLink();
				ShareVM.CurrentShareState = ShareState.CreateLiveLink;
			});
			ShareVM.ShareMainVM.ExitMembersCommand = new DelegateCommand(arg =>
			{
				ShareVM.CloseDialog();
			});
			// Checks whether editing is allowed. Every refusal except a user cancel is mapped to a
			// message and shown on the error screen. On success the current link's data is loaded
			// under its read lock; the using block disposes the owner returned by GetLiveLink.
			ShareVM.ShareMainVM.EditInvitationLinkCommand = new AsyncDelegateCommand(async arg =>
			{
				EditFailReason editPerm = await CanEditLiveLinkWithWarningWindow(tresor, ShareVM.ShareMainVM.LinkCreatorFirstName + " " + ShareVM.ShareMainVM.LinkCreatorLastName
					, ShareVM.ShareMainVM.LinkCreatorEmail, CurrentUser);
				if (editPerm != EditFailReason.NoReason)
				{
					var aq = "";
					switch (editPerm)
                    {
						case EditFailReason.Permission: aq = Resources.LL_EditLinkNoPermission; break;
						case EditFailReason.Subscription: aq = Resources.LL_EditLinkPlanError; break;
						case EditFailReason.Policy: aq = Resources.LL_DisabledByPolicy; break;
						case EditFailReason.UserCancelled: return;
						// The default case also covers NoReason, and aq is still empty at that
						// point, so the no-permission text is used.
						case EditFailReason.NoReason: default: aq = aq == "" ? Resources.LL_EditLinkNoPermission : aq; break;
                    }
					ShowErrorState(Resources.LL_EditLinkFailedHeader, aq, false, "", Resources.MessageBox_Cancel, null, ShareVM.CloseDialog);
					return;
				}
				using (var res = await tresor.GetLiveLink(ShareVM.ShareMainVM.LinkId))
				{
					ShareVM.EditLiveLinksVM.LoadFromLink(ShareVM.ShareMainVM.LinkId, await res.ReadLockActionAsync(rl => rl.Data));
				}
				ShareVM.CurrentShareState = ShareState.EditLiveLink;
			});
			// Confirms and then revokes the tresor's live link. A link created by another user
			// adds a warning naming its creator, who is shown by full name when a first name is
			// known and by email otherwise. The removal runs off the GUI thread, and the link info
			// is reloaded afterwards whether or not it succeeded.
			ShareVM.ShareMainVM.RevokeLinkCommand = new AsyncDelegateCommand(async arg =>
			{
				UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Revoke_FromShare, LinkMetricType.tresor);
				RevokeFailReason revokePerm = await CanRevokeLiveLinkWithWarningWindow(tresor, !string.IsNullOrEmpty(ShareVM.ShareMainVM.LinkCreatorFirstName) ? 
					ShareVM.ShareMainVM.LinkCreatorFirstName + " " + ShareVM.ShareMainVM.LinkCreatorLastName : ShareVM.ShareMainVM.LinkCreatorEmail, ShareVM.ShareMainVM.LinkCreatorEmail, CurrentUser);
				var mid = "";
				if(revokePerm == RevokeFailReason.OtherUserWarning)
                {
					mid = Smart.Format(Resources.LL_RevokeWarningForOtherUsers, !string.IsNullOrEmpty(ShareVM.ShareMainVM.LinkCreatorFirstName) ? 
						ShareVM.ShareMainVM.LinkCreatorFirstName + " " + ShareVM.ShareMainVM.LinkCreatorLastName : ShareVM.ShareMainVM.LinkCreatorEmail, ShareVM.ShareMainVM.LinkCreatorEmail) + " ";
				}
				var tresorNameExt = ShareVM.TresorName;
				if (await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.LL_Revoke_Header, Resources.ELC_Link_Revoke
					, Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, mid + Smart.Format(Resources.ELC_RevokeConfirmForEL, tresorNameExt)))
				{
					UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Revoke_Sure, LinkMetricType.tresor);
					var ret = await DoTaskAsync(() =>
					{
						return tresor.RemoveLiveLink(GlobalCanRunProvider, ShareVM.ShareMainVM.LinkId);
					});
					if (ret.IsError)
					{
						MessageBoxShows.ShowUnknownErrorDialog(Resources.LL_FailedToRevoke, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true);
					}
					else
					{
						ToastManager.Instance.ShowToastNotification(Resources.Toast_LinkRevoke, MessageBoxIconTypes.Success);
					}
					refreshLinkInfo();
				}
			});
			// The argument is expected to be a MemberViewModel. A selected role of Unknown, or one
			// equal to the member's initial role, does nothing. The permission change is started
			// without being awaited.
			ShareVM.ShareMainVM.ChangeRoleCommand = new DelegateCommand(arg =>
			{
				var user = arg as MemberViewModel;
				if (user.SelectedNewRole.Role != Roles.Unknown)
				{
					if (user.InitialRole != user.SelectedNewRole.Role)
					{
						executeChangePermission(user, user.Email, PermissionFromRole(user.SelectedNewRole.Role));
					}
				}
			});
			// Two argument types are handled. A string is a member's email, matched
			// case-insensitively; removal needs a confirmation and CanRemoveUser, and then runs as
			// a long-running process. Any other argument that is an InvitationLinkMemberViewModel
			// revokes that invitation link after a confirmation.
			ShareVM.ShareMainVM.Kickout = new AsyncDelegateCommand(async obj =>
			{
				UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_Share_UserKickout);
				if (obj is string)
				{
					var email = obj as string;
					var target = ShareVM.ShareMainVM.Members.FirstOrDefault(x => x is MemberViewModel && (x as MemberViewModel).Email.ToLower().Equals(email.ToLower(), StringComparison.InvariantCultureIgnoreCase)) as MemberViewModel;
					if (target != null)
					{
						if (await MessageBoxShows.ShowSomeQuestionDialogAsync(Smart.Format(Resources.Members_ConfirmRemoval, target.Name), Resources.MessageBox_Remove, Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning))
						{
							if (await tresor.CanRemoveUser(email))
							{
								AsyncExtension.CallALongRunningProcess<Task>(async () => 
								{
									bool isFullyAgain;
									if (target.IsPending)
									{
										// Pending members are removed as pending records and ready
										// members from the ready user list. The link and non-link
										// source types are handled the same way in kickoutUser.
										isFullyAgain = await kickoutUser(tresor, email, target.IsLinkMember ? KickoutSourceType.PendingLinkMember : KickoutSourceType.PendingMember);
									}
									else
									{
										isFullyAgain = await kickoutUser(tresor, email, target.IsLinkMember ? KickoutSourceType.LinkMember : KickoutSourceType.Member);
									}
									// Missing entities and the pending count are refreshed only
									// after a successful removal.
									if (isFullyAgain)
									{
										CurrentUser.ExecuteGenerateMissingEntities();
										CurrentUser.UpdatePendingCount();
									}
								}, null, null);
							}
							else
							{
								MessageBoxShows.ShowUnknownErrorDialog(Resources.Members_RemoveNoPermission, Resources.MessageBox_Close, MessageBoxIconTypes.Error);
							}
						}
					}
				}
				else
				{
					if (obj is InvitationLinkMemberViewModel)
					{
						var ili = obj as InvitationLinkMemberViewModel;
						string content = Resources.InvitationLink_RevokeConfirm;
						// An expired link uses the removal wording instead of the revoke wording;
						// both lead to the same RemoveInvitationLink call.
						if (ili.IsExpired)
						{
							content = Resources.InvitationLink_RemoveConfirm;
						}
						if (await MessageBoxShows.ShowSomeQuestionDialogAsync(Smart.Format(content, ili.SelectedNewRole.Role), Resources.MessageBox_Remove, Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning))
						{
							DoTaskAsync(() =>
							{
								Action fail = () => RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(Resources.InvitationLink_RevokeFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true));
								try
								{
									if (tresor is NewTresorModel)
									{
										var ret = (tresor as NewTresorModel).RemoveInvitationLink(ili.Id);
										if (ret.IsError)
										{
											CurrentUser.Global.Log(true, "Failed to revoke invitation link. " + ret.ErrorString, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, ret);
											fail();
										}
										else
										{
											RunOnGui(() =>
											{
												UpdateUserList(isDrmTresor);
											});
										}
									}
									else
									{
										CurrentUser.Global.Log(true, "Revoke invitation link was called on an old tresor. How?!", WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
									}
								}
								catch (IGarrimexError err)
								{
									CurrentUser.Global.Log(true, "Failed to revoke invitation link." + err.ErrorString, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, err);
									fail();
								}
								catch (Exception ex)
								{
									CurrentUser.Global.Log(true, "Failed to revoke invitation link.", ex, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
									fail();
								}
							});
						}
					}
				}
			});
			// Removes an expired invitation link without asking for confirmation, and refreshes
			// the member list on success.
			ShareVM.ShareMainVM.AckExpiredInvitationLinkCommand = new DelegateCommand(obj =>
			{
				var ili = obj as InvitationLinkMemberViewModel;
				if (ili == null)
				{
					return;
				}
				DoTaskAsync(() =>
				{
					Action fail = () => RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(Resources.InvitationLink_RevokeFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true));
					try
					{
						if (tresor is NewTresorModel)
						{
							var ret = (tresor as NewTresorModel).RemoveInvitationLink(ili.Id);
							if (ret.IsError)
							{
								CurrentUser.Global.Log(true, "Failed to ack invitation link. " + ret.ErrorString, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, ret);
								fail();
							}
							else
							{
								RunOnGui(() =>
								{
									UpdateUserList(isDrmTresor);
								});
							}
						}
						else
						{
							CurrentUser.Global.Log(true, "Ack invitation link was called on an old tresor. How?!", WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
						}
					}
					catch (IGarrimexError err)
					{
						CurrentUser.Global.Log(true, "Failed to ack invitation link." + err.ErrorString, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, err);
						fail();
					}
					catch (Exception ex)
					{
						CurrentUser.Global.Log(true, "Failed to ack invitation link.", ex, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
					}
				});
			});
		}

		/// <summary>
		/// Runs createLink on a background task, optionally after a one-second pause that blocks
		/// that task. The Task returned by createLink is not awaited.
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
		/// <summary>
		/// Creates an invitation link for the addresses the email invitation could not reach. Each
		/// address keeps the role matching its permission. The link expires 30 days after the
		/// current UTC time and gets an empty SecureString as password. The NotInvitedMembers list
		/// is filled on the GUI thread; on success the URL is read under the link's lock, shown and
		/// copied to the clipboard.
		/// </summary>
		private async Task createLink(IDictionary<string, TresorPermissionType> notInviteds)
		{
			if (!(tresor is NewTresorModel))
			{
				return;
			}
			var newInvs = new Dictionary<string, Roles>();
			foreach (var kvp in notInviteds)
			{
				newInvs.Add(kvp.Key, RoleFromTresorPermission(kvp.Value));
			}
			RunOnGui(() =>
			{
				foreach (var kvp in notInviteds)
				{
					ShareVM.InviteMembersVM.NotInvitedMembers.Add(kvp.Key);
				}
			});
			ShareVM.InviteMembersVM.IsInviteMode = false;
			ShareVM.InviteMembersVM.IsLinkGenerating = true;
			var exp = DateTime.Now.ToUniversalTime() + TimeSpan.FromDays(30);
			var ret = (tresor as NewTresorModel).CreateInvitationLink(newInvs, exp, ShareVM.InviteMembersVM.OptionalShareMessage, new SecureString(), out IRuntimeId invLinkId);
			if (ret.IsError)
			{
				CurrentUser.Global.Log(true, "Failed to create invitation link!", WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, ret);
				RunOnGui(() =>
				{
					ShareVM.CloseDialog();
					MessageBoxShows.ShowUnknownErrorDialog(Resources.InvitationLink_LinkCreationFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true);
				});
			}
			else
			{
				ShareVM.InviteMembersVM.IsLinkGenerating = false;
				ShareVM.InviteMembersVM.IsLinkCopied = true;
				var linkUrl = "";
				var links = await (tresor as NewTresorModel).GetInvitationLink(invLinkId);
				linkUrl = links.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString();
				ShareVM.InviteMembersVM.Link = linkUrl;
				RunOnGui(() => CommonUtils.ClipboardSetText(linkUrl));
			}
		}

		/// <summary>
		/// Arguments: tresor id, link id, link state, link data. When the tresor has no tresor-wide
		/// link, refreshLinkInfo raises it with null, 0 and null.
		/// </summary>
		public event Action<IRuntimeId, IRuntimeId, LinkState, ALiveLinkData> LiveLinkChanged;

		/// <summary>
		/// Finds the tresor-wide live link, the one with an empty RelPath, and copies its details
		/// into the main view model. All owners returned by GetLiveLinks are disposed in the
		/// finally block.
		/// </summary>
		private async Task refreshLinkInfo()
		{
			var lls = await tresor.GetLiveLinks();
			try
			{
				if (lls.Any(x => x.Value.ReadLockAction(rl => string.IsNullOrEmpty(rl.Data.RelPath))))
				{
					var st = LinkState.Ready;
					// The predicate writes st for each link it examines. First stops at the first
					// match, so st ends up holding that link's state.
					var lnk = lls.First(x => x.Value.ReadLockAction(rl => { st = rl.GetState(); return string.IsNullOrEmpty(rl.Data.RelPath); }));
					var inf = await lnk.Value.ReadLockActionAsync(rl => rl.Data);
					ShareVM.ShareMainVM.HasLink = true;
					ShareVM.ShareMainVM.LinkCreationDate = inf.CreationDate;
					ShareVM.ShareMainVM.LinkCreatorEmail = inf.CreatorEmail;
					ShareVM.ShareMainVM.LinkCreatorFirstName = inf.CreatorFirstName;
					ShareVM.ShareMainVM.LinkCreatorLastName = inf.CreatorLastName;
					ShareVM.ShareMainVM.LinkExpirationDate = inf.ExpirationDate;
					ShareVM.ShareMainVM.LinkHasExpiration = inf.HasExpirationDate;
					ShareVM.ShareMainVM.LinkHasPassword = inf.IsPasswordProtected;
					ShareVM.ShareMainVM.LinkUrl = inf.Url.ToStringFromSecureString();
					ShareVM.ShareMainVM.LinkId = lnk.Key;
					LiveLinkChanged?.Invoke(tresorId, lnk.Key, st, inf);
				}
				else
				{
					ShareVM.ShareMainVM.HasLink = false;
					ShareVM.ShareMainVM.LinkUrl = "";
					LiveLinkChanged?.Invoke(tresorId, null, 0, null);
				}
			}
			finally
			{
				foreach(var ln in lls)
                {
					ln.Value.SafeDispose();
                }
				lls.Clear();
			}
		}
		/// <summary>
		/// Owner transfers need a confirmation dialog and go through ExecuteChangeOwner. The member
		/// list is refreshed whether or not the transfer succeeds. Any other permission goes
		/// through ChangeUserPermission; ret starts as an error, so if the task never assigns it
		/// the failure message is shown.
		/// </summary>
		private async Task executeChangePermission (MemberViewModel user, string email, TresorPermissionType targetPermission)
		{
			var ret = WinZenlavoError.CreateNoError();
			var us = await (tresor as NewTresorModel).GetMemberItem(email);
			var uData = us.Value.ReadLockAction(rl => rl.Data.MemberData);
			// The display name falls back to the email when the member record has no member data.
			var uName = uData == null ? email : uData.FirstName + " " + uData.LastName;
			if(targetPermission == TresorPermissionType.Owner)
            {
				var confirmDialog = new GenericConfirmDialog { HostWindow = App.Current.MainWindow as IDialogHostWindow };
				confirmDialog.DataContext = new GenericConfirmDialogViewModel
				{
					OkText = Resources.OwnershipTransfer_Ok,
					CancelText = Resources.MessageBox_Cancel,
					Question = Resources.OwnershipTransfer_Question,
					FirstContent_A_normal = Resources.OwnershipTransfer_First_A,
					FirstContent_B_bold = tresor.DisplayName,
					FirstContent_C_normal = Resources.OwnershipTransfer_First_B,
					FirstContent_D_bold = uName,
					FirstContent_E_normal = "(" + email + ")" + Resources.OwnershipTransfer_First_C,
					SecondContent_A_normal = Resources.OwnershipTransfer_Second_A,
					SecondContent_B_bold = Resources.OwnershipTransfer_Second_B,
					SecondContent_C_normal = Resources.OwnershipTransfer_Second_C
				};
				var dialogResult = await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogQuestionAsync(confirmDialog);
				if (dialogResult.IsTrue())
                {
					user.IsChanging = true;
					ret = WinZenlavoError.CreateNoError();
					await DoTaskAsync(() =>
					{
						ret = CurrentUser.ExecuteChangeOwner(tresor, email);
						if (ret.IsError)
						{
							CurrentUser.Global.Log(true, "Failed to change user to owner! " + ret.ErrorString, WinguiErrorCodes.InvitationError, LogSeverity.Error);
						}
					});
					user.IsChanging = false;
					ForceRefreshUserList();
					if (ret.IsError)
					{
						MessageBoxShows.ShowUnknownErrorDialog(Resources.Members_FailedToChangeToOwner, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true);
						ForceRefreshUserList();
					}
					else
					{
						ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_OwnershipTransfer, ShareVM.TresorName, uName), MessageBoxIconTypes.Success);
					}
				}
				else
                {
					ForceRefreshUserList();
				}
				return;
			}
			user.IsChanging = true;
			ret = WinZenlavoError.CreateUnknownError("Failed to change user permission.");
			await await DoTaskAsync<Task>(async () =>
			{
				ret = await tresor.ChangeUserPermission(email, targetPermission);
			});
			user.IsChanging = true; // refresh not in toggleback finish to avoid long toggleback, here's somewhat better visual alternative
			if(!ret.IsError)
            {
				ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_PermissionChange, uName
					, new LocalizedEnumConverter().Convert(RoleFromPermission(targetPermission), typeof(string), RoleFromPermission(targetPermission), System.Globalization.CultureInfo.CurrentUICulture)), MessageBoxIconTypes.Success);
				DoTaskAsync(() => CurrentUser.ExecuteGenerateMissingEntities());
            }
            if (ret.IsError)
			{
				CurrentUser.Global.Log(true, "Unable to prepare user permission change! " + ret.ErrorString, WinguiErrorCodes.ShareError, LogSeverity.Error, ret);
				await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Members_PermissionChangeFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true);
			}
        }
		private enum KickoutSourceType
        {
			PendingMember,
			Member,
			PendingLinkMember,
			LinkMember
        }
		/// <summary>
		/// Removes a pending record, or a ready member found by an exact email match. It returns
		/// true only when a removal succeeded. A ready member missing from the list gives false
		/// without any log entry.
		/// </summary>
		private async Task<bool> kickoutUser(TresorModel intresor, string affectedUserEmail, KickoutSourceType sourceType)
		{
			var exAllRet = false;
			if (sourceType == KickoutSourceType.PendingMember || sourceType == KickoutSourceType.PendingLinkMember)
			{
				var err = await intresor.RemovePendingUser(affectedUserEmail);
				if (err.IsError)
				{
					CurrentUser.Global.Log(true, "Failed to remove pending user record: " + err.ErrorString, WinguiErrorCodes.RemoveUserError, LogSeverity.Error, err);
				}
				else
                {
					ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_UserRemove, affectedUserEmail), MessageBoxIconTypes.Success);
					exAllRet = true;
                }
			}
			else if (sourceType == KickoutSourceType.Member || sourceType == KickoutSourceType.LinkMember)
			{
				var members = await intresor.GetReadyUserList();
				var readyUserRec = members.FirstOrDefault(x => x.Email == affectedUserEmail);
				if (readyUserRec != null)
				{
					var err = await intresor.RemoveUser(readyUserRec.Email);
					if (err.IsError)
					{
						CurrentUser.Global.Log(true, "Failed to remove user: " + err.ErrorString, WinguiErrorCodes.RemoveUserError, LogSeverity.Error, err);
					}
					else
					{
						ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_UserRemove, readyUserRec.FirstName + " " + readyUserRec.LastName), MessageBoxIconTypes.Success);
						exAllRet = true;
					}
				}
			}
			return exAllRet;
		}
		/// <summary>
		/// Constructor used without a tresor. tresor stays null, so the member refresh, the RMS
		/// task and initCommands do nothing, and userEmail stays null. It does not subscribe to
		/// policy events; the removals in Dispose then have no effect. StartWork may later set
		/// tresor to the special tresor.
		/// </summary>
		public ShareModel(UserSpecificObjects currentUser, IEncryptedLinkManager linkMgr, string subjectNameIfValid, bool isLinkDirectory = false, bool isLinkTresor = false) : base(true)
		{
			encryptedLinkManager = linkMgr;
			CurrentUser = currentUser;
			
			isFree = CurrentUser.Global.CloudInfo.GetSubscription() == SubscriptionType.Basic;
			ShareVM = new ShareViewModel(userEmail, isLinkTresor, subjectNameIfValid, isLinkDirectory);

			ForceRefreshUserList();

			DoTaskAsync(() => {
				if (tresor != null)
				{
					tresor?.RefreshRmsUserStates();
					RunOnGui(ForceRefreshUserList);
				}
			});

			initCommands();
			initInviteCommands();
			initLinkCommands();
		}
		/// <summary>
		/// Member list changes can arrive on any thread, so the update is posted to the GUI
		/// dispatcher.
		/// </summary>
		private void tresor_FullUserListChanged()
		{
			RunOnGui(() => {
				UpdateUserList(isDrmTresor);
			});
		}
		public void ForceRefreshUserList()
		{
			UpdateUserList(isDrmTresor);
		}
		/// <summary>
		/// Re-entry guard for UpdateUserList. A call made while an update is in progress returns at
		/// once instead of waiting.
		/// </summary>
		private bool updatingMembersVm = false;
		/// <summary>
		/// Rebuilds the Members collection in place. It reads the caller's permission, builds a
		/// MemberViewModel with role choices and flags for each member, replaces existing rows by
		/// email, adds new ones and removes those that are gone. It then does the same for
		/// invitation link entries and re-sorts. The counts are reset to zero first and increased
		/// per member.
		/// </summary>
		private async Task UpdateUserList(bool rmsMode)
		{
			if(tresor == null)
            {
				return;
            }
			if (updatingMembersVm)
			{
				return; // Already running
			}
			updatingMembersVm = true;
			ShareVM.ShareMainVM.ValidMemberCount = 0;
			ShareVM.ShareMainVM.PendingMemberCount = 0;
			List<GuiMemberData> members = null;
			try
            {
				var userRole = await tresor.GetMyPermission();
				ShareVM.ShareMainVM.CanInviteAtAll = userRole == TresorPermissionType.Manager || userRole == TresorPermissionType.Owner;
				ShareVM.InviteMembersVM.RefreshAvailableRoles(tresor, isFree, upgradeWnd);
				try
				{
					members = await tresor.GetFullUserList();
				}
				catch (IGarrimexError err)
				{
					App.Current.Global.LogACoreError(err);
					App.Current.Global.Log(true, "Failed requesting normal, pending, and changing users. " + err.ErrorString, WinguiErrorCodes.ShareError, LogSeverity.Error, err);
					return;
				}
				catch (Exception ex)
				{
					App.Current.Global.Log(true, "Failed requesting normal, pending, and changing users.", ex, WinguiErrorCodes.ShareError, LogSeverity.Error);
					return;
				}
				List<MemberViewModel> tempMembers = new List<MemberViewModel>();
				foreach (var member in members)
				{
					string email = member.Email;

					bool isPending = false;
					bool isChanging = false;
					var state = member.State;
					// PendingLink counts as pending just like Pending. An ownership transfer in
					// progress marks the member as changing.
					isPending = state == TresorMembershipState.Pending || state == TresorMembershipState.PendingLink;
					isChanging = state == TresorMembershipState.OwnershipTransferStarted;

					RolesViewModel initRole = new RolesViewModel(Roles.Unknown, false);
					switch (member.Permission)
					{
						case TresorPermissionType.Viewer:
							initRole = new RolesViewModel(Roles.Viewer, true);
							break;
						case TresorPermissionType.Editor:
							initRole = new RolesViewModel(Roles.Editor, true);
							break;
						case TresorPermissionType.Manager:
							initRole = new RolesViewModel(Roles.Manager, true);
							break;
						case TresorPermissionType.Owner:
							initRole = new RolesViewModel(Roles.Owner, true);
							break;
						case TresorPermissionType.Unknown:
						default:
							break;
					}

					var enabledRoles = new List<RolesViewModel>();

					bool kickoutPossible = false;

					try
					{
						// Viewer and Editor are offered when the target is neither Owner nor
						// Manager and the caller is Manager or Owner, or when the tresor reports
						// the change as allowed. These two roles carry !isFree and the upgrade
						// prompt. Manager and Owner are offered only on the tresor's own checks.
						// An exception stops the remaining role checks without a message.
						if ((member.Permission != TresorPermissionType.Owner && member.Permission != TresorPermissionType.Manager && (userRole == TresorPermissionType.Manager || userRole == TresorPermissionType.Owner)) || await tresor.CanChangeUserPermission(email, TresorPermissionType.Viewer))
						{
							enabledRoles.Add(new RolesViewModel(Roles.Viewer, !isFree, upgradeWnd));
						}
						if ((member.Permission != TresorPermissionType.Owner && member.Permission != TresorPermissionType.Manager && (userRole == TresorPermissionType.Manager || userRole == TresorPermissionType.Owner)) || await tresor.CanChangeUserPermission(email, TresorPermissionType.Editor))
						{
							enabledRoles.Add(new RolesViewModel(Roles.Editor, !isFree, upgradeWnd));
						}
						if (await tresor.CanChangeUserPermission(email, TresorPermissionType.Manager))
						{
							enabledRoles.Add(new RolesViewModel(Roles.Manager, true));
						}
						if (await tresor.CanChangeOwner(email))
						{
							enabledRoles.Add(new RolesViewModel(Roles.Owner, true));
						}
					}
					catch { }

					try
					{
						kickoutPossible = await tresor.CanRemoveUser(member.Email);
					}
					catch { }

					// The member's current role is added when no check offered it, so the selector
					// can still show it. A Manager caller does not get Manager added for another
					// Manager.
					if (member.Permission != TresorPermissionType.Owner && enabledRoles.All(x => !(x.Role == RoleFromPermission(member.Permission))))
					{
						if (userRole == TresorPermissionType.Manager || userRole == TresorPermissionType.Owner)
						{
							if(userRole != TresorPermissionType.Manager || member.Permission != TresorPermissionType.Manager) // invitation of managers is closed
                            {
								enabledRoles.Add(new RolesViewModel(RoleFromPermission(member.Permission), true));
							}
						}
					}

					// A member whose permission is Unknown is shown with the Manager role.
					if (initRole.Role == Roles.Unknown && member.Permission == TresorPermissionType.Unknown)
					{
						initRole = new RolesViewModel(RoleFromPermission(TresorPermissionType.Manager), true);
					}
					if (initRole.Role == Roles.Unknown)
					{
						initRole = new RolesViewModel(RoleFromPermission(member.Permission), true);
					}

					// When the policy disables invitations, every row loses its role choices and
					// its remove button.
					if (ShareVM.ShareMainVM.InvitationDisabledByPolicy)
					{
						enabledRoles.Clear();
						kickoutPossible = false;
					}

					enabledRoles = sortRoles(enabledRoles);

					var user = new MemberViewModel(member.DisplayName, member.FirstName, member.LastName, email, kickoutPossible, initRole, enabledRoles, ShareVM.ShareMainVM);
					user.Notification = notifConvert(member.State);
					if(member.LinkData != null) 
					{
						user.IsLinkMember = true;
						user.LinkUrl = member.LinkData.Url.ToStringFromSecureString();
						if(string.IsNullOrEmpty(user.LinkUrl))
						{
							user.IsLinkMember = false; // live link was deleted from beneath
						}
					}
					
					if (isPending)
					{
						user.IsPending = true;
					}
					else if (isChanging)
					{
						user.IsChanging = true;
					}

					// The user's own row has no roles to choose.
					if (!string.IsNullOrEmpty(userEmail) && member.Email == userEmail)
					{
						user.IsYou = true;
						user.AvailableRoles.Clear();
					}

					// The flags are applied in this order of precedence: ownership change in
					// progress, then pending, then an RMS tresor member without credentials, then
					// an RMS tresor member with credentials.
					if (isChanging)
					{
						user.ReadOnly = true;
						user.RoleChangePossible = false;
						user.KickoutPossible = false;
					}
					else if (isPending)
					{
						user.RoleChangePossible = true;
						user.ReadOnly = false;
						ShareVM.ShareMainVM.PendingMemberCount++;
					}
					else if (rmsMode && !member.HasRmsCredentials)
					{
						user.SettingRMSRight = true;
						user.IsRMSUser = false;
					}
					else if (rmsMode)
					{
						user.IsRMSUser = true;
						user.SettingRMSRight = false;
					}

					if (!isChanging && !isPending)
					{
						ShareVM.ShareMainVM.ValidMemberCount++;
					}
					tempMembers.Add(user);
				}
				// Existing rows are replaced by email and new ones appended. The removal loop then
				// keeps only the instances built in this pass, and i-- keeps the index on the
				// element that moved into the removed slot.
				bool found; int i;
				foreach (var member in tempMembers)
				{
					found = false;
					for (i = 0; i < ShareVM.ShareMainVM.Members.Count; i++)
					{
						var x = ShareVM.ShareMainVM.Members[i];
						if (x is MemberViewModel && (x as MemberViewModel).Email == member.Email)
						{
							found = true; //update
							ShareVM.ShareMainVM.Members[i] = member;
							break;
						}
					}
					if (!found)
					{
						ShareVM.ShareMainVM.Members.Add(member);
					}
				}
				for (i = 0; i < ShareVM.ShareMainVM.Members.Count; i++)
				{
					var x = ShareVM.ShareMainVM.Members[i];
					if (x is MemberViewModel)
					{
						var y = x as MemberViewModel;
						if(!tempMembers.Contains(y))
                        {
							ShareVM.ShareMainVM.Members.RemoveAt(i);
							i--;
                        }
					}
				}
				var myPerm = await tresor.GetMyPermission();
				var myEmail = CurrentUser.UserHandler.GetEmail();
				var iltresor = tresor as NewTresorModel;
				if (iltresor == null)
				{
					return;
				}
				// Invitation links are added to the same collection as members. They are shown
				// only for NewTresorModel tresors, and the method returns before this point for
				// any other model.
				var lls = await iltresor.GetInvitationLinks();
				var li = new List<InvitationLinkMemberViewModel>();
				foreach (var link in lls)
				{
					link.Value.ReadLockAction(rl =>
					{
						var perm = TresorPermissionType.Viewer;
						try
						{
							// The link's permission is the creator's current role in the list. If
							// the creator has no row, the exception is swallowed and Viewer is
							// used.
							perm = PermissionFromRole((ShareVM.ShareMainVM.Members.FirstOrDefault(x => 
								x is MemberViewModel && (x as MemberViewModel).Email.ToLower().Equals(rl.Data.CreatorEmail)) as MemberViewModel).InitialRole);
						}
						catch { }
						if (!rl.Data.Constraints.Any(x => x.Value.Key == InvitationLinkConstraintType.Email)) // not for single-invites atm
						{
							var isSelf = rl.Data.CreatorEmail.ToLower().Equals(myEmail.ToLower());
							string fn = "";
							string ln = "";
							string du = rl.Data.CreatorEmail;
							foreach (var m in ShareVM.ShareMainVM.Members)
							{
								if (m is MemberViewModel)
								{
									var mv = m as MemberViewModel;
									if (mv.Email.ToLower().Equals(rl.Data.CreatorEmail.ToLower()))
									{
										fn = mv.FirstName;
										ln = mv.LastName;
										du = mv.GuiName;
										break;
									}
								}
							}
							var ili = new InvitationLinkMemberViewModel(rl.Data, link.Key, tresor.DisplayName, tresor.Id, ShareVM.ShareMainVM, perm, myPerm, isSelf, fn, ln, du);
							li.Add(ili);
						}
					});
				}
				// New link entries are appended, and link entries no longer returned are removed,
				// using the same index adjustment as for members.
				foreach (var ili in li)
				{
					if(!ShareVM.ShareMainVM.Members.Contains(ili))
                    {
						ShareVM.ShareMainVM.Members.Add(ili);
                    }
				}
				for (i = 0; i < ShareVM.ShareMainVM.Members.Count; i++)
				{
					var x = ShareVM.ShareMainVM.Members[i];
					if (x is InvitationLinkMemberViewModel)
					{
						var y = x as InvitationLinkMemberViewModel;
						if (!li.Contains(y))
						{
							ShareVM.ShareMainVM.Members.RemoveAt(i);
							i--;
						}
					}
				}
				reSort();
			}
            catch (Exception ex)
            {
				CurrentUser.Global.Log(true, "Failed to get members for share screen!", ex, WinguiErrorCodes.UserListError, LogSeverity.Error);
            }
            finally
            {
				updatingMembersVm = false;
				members?.Clear();
            }
		}
		private void reSort()
		{
			ShareVM.ShareMainVM.ReSort();
		}
		/// <summary>
		/// Used as the upgrade prompt for role entries that a free plan cannot use. Paid plans see
		/// nothing.
		/// </summary>
		private async Task upgradeWnd()
		{
			if (isFree)
			{
				var yn = await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.Members_InviteImpossible, Resources.MessageBox_Upgrade, Resources.MessageBox_Later, MessageBoxIconTypes.Error);
				if (yn)
				{
					CommonUtils.NavigateToUpgradeSite(CurrentUser.Global, UpgradeMetricsType.UpgradeMetrics_MemberPermissionLimit);
				}
			}
		}
		/// <summary>
		/// A true SharePublic value means the action is allowed, so the disabled flag is set to its
		/// negation. Other policy types are ignored here.
		/// </summary>
		private void CurrentUser_SharePolicyChangedTo(PolicyRestrictionType changing, bool changedTo)
		{
			if(changing == PolicyRestrictionType.SharePublic)
            {
				ShareVM.ShareMainVM.InvitationDisabledByPolicy = !changedTo;
            }
		}
		private void CurrentUser_LinkPolicyChangedTo(bool changedTo)
		{
			ShareVM.ShareMainVM.LinkCreationDisabledByPolicy = !changedTo;
		}

		/// <summary>
		/// Intentionally does nothing for this model.
		/// </summary>
		public override void Refresh()
		{

		}
		/// <summary>
		/// Posts the action and returns at once. If the view model has no dispatcher, the action is
		/// dropped.
		/// </summary>
		public void RunOnGui(Action act)
		{
			ShareVM.Dispatcher?.BeginInvoke(act, DispatcherPriority.Normal);
		}
		/// <summary>
		/// Runs the action on the dispatcher and waits for it to finish. If the view model has no
		/// dispatcher, the action is dropped.
		/// </summary>
		public void RunOnGuiBlock(Action act)
		{
			ShareVM.Dispatcher?.Invoke(act);
		}
		/// <summary>
		/// Disconnects the member list subscriptions. If a link was reserved but never activated,
		/// the reservation is removed; failures are only logged.
		/// </summary>
		public override void BeforeStopEverything()
		{
			if(fullUserconnections != null)
			{
				foreach(var conn in fullUserconnections)
				{
					conn.Disconnect();
				}
			}
			if (!preparedLinkId.IsInvalid && !isLinkCreationSucceeded)
			{
				try
				{
					tresor.RemoveLiveLink(GlobalCanRunProvider, preparedLinkId);
				}
				catch (IGarrimexError err)
				{
					CurrentUser.Global.Log(true, "Failed to remove non-activated link! " + err.ErrorString, WinguiErrorCodes.LiveLinkError, LogSeverity.Error, err);
				}
				catch (Exception ex)
				{
					CurrentUser.Global.Log(true, "Failed to remove non-activated link!", ex, WinguiErrorCodes.LiveLinkError, LogSeverity.Error);
				}
			}
		}
		/// <summary>
		/// Tear-down order: policy events, connections, member rows, the prepared link data, and
		/// the user reference. A temporary tresor model is destroyed synchronously with Wait before
		/// it is released, and finally the view model is cleared.
		/// </summary>
		public override void Dispose()
		{
			CurrentUser.SharePolicyChangedTo -= CurrentUser_SharePolicyChangedTo;
			CurrentUser.LinkPolicyChangedTo -= CurrentUser_LinkPolicyChangedTo;
			if(fullUserconnections != null)
			{
				foreach(var connection in fullUserconnections)
				{
					connection.SafeDispose();
				}
			}
			if (ShareVM?.ShareMainVM?.Members != null)
			{
				foreach (var member in ShareVM.ShareMainVM.Members)
				{
					member.Clear();
				}
			}
			preparedLinkData.SafeDispose();
			preparedLinkData = null;
			CurrentUser = null;
			if(tempTresorCreated || shouldDestroyTresor)
            {
				tresor.DestroyAsync()?.Wait();
            }
			tresor = null;
			ShareVM?.Clear();
		}

		/// <summary>
		/// Checks are reported in this order: an RMS tresor first, then the link creation policy,
		/// then permission. Folder and tresor links need Manager or Owner, so both Editor and
		/// Viewer are refused.
		/// </summary>
		public static async Task<CreateFailReason> CanCreateFolderTresorLiveLink (TresorModel tresor, UserSpecificObjects currentUser)
		{
			var perm = await tresor.GetMyPermission();
			if(await tresor.IsRmsTresor)
            {
				return CreateFailReason.DrmTresor;
            }
			if (!currentUser.PolicyRestrictions[PolicyRestrictionType.LinkCreation])
			{
				return CreateFailReason.Policy;
			}
			if(perm == TresorPermissionType.Editor || perm == TresorPermissionType.Viewer)
            {
				return CreateFailReason.Permission;
            }
			return CreateFailReason.NoReason;
		}
		/// <summary>
		/// Same order as for folder links, but only Viewer is refused, so an Editor may create file
		/// links.
		/// </summary>
		public static async Task<CreateFailReason> CanCreateFileLiveLink(TresorModel tresor, UserSpecificObjects currentUser)
        {
			var perm = await tresor.GetMyPermission();
			if (await tresor.IsRmsTresor)
			{
				return CreateFailReason.DrmTresor;
			}
			if (!currentUser.PolicyRestrictions[PolicyRestrictionType.LinkCreation])
			{
				return CreateFailReason.Policy;
			}
			if (perm == TresorPermissionType.Viewer)
			{
				return CreateFailReason.Permission;
			}
			return CreateFailReason.NoReason;
		}
		/// <summary>
		/// Policy and Viewer permission refuse editing without a dialog. Links created by the
		/// current user need no confirmation. For other creators a warning dialog decides; a full
		/// name equal to the email is blanked so the message does not show the email twice.
		/// </summary>
		public static async Task<EditFailReason> CanEditLiveLinkWithWarningWindow(TresorModel tresor, string linkCreatorFullName, string linkCreatorEmail, UserSpecificObjects currentUser)
		{
			var perm = await tresor.GetMyPermission();
			if (!currentUser.PolicyRestrictions[PolicyRestrictionType.LinkCreation])
			{
				return EditFailReason.Policy;
			}
			if(perm == TresorPermissionType.Viewer)
            {
				return EditFailReason.Permission;
            }
			if(linkCreatorEmail == currentUser.UserHandler.GetEmail())
            {
				return EditFailReason.NoReason;
            }
			if(linkCreatorFullName == linkCreatorEmail)
            {
				linkCreatorFullName = "";
            }
			if (await MessageBoxShows.ShowSomeQuestionDialogAsync(Smart.Format(Resources.LL_EditLinkWarningOthers, linkCreatorFullName, linkCreatorEmail), Resources.LL_EditConfirm
				, Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, ""))
			{
				return EditFailReason.NoReason;
			}
			return EditFailReason.UserCancelled;
		}
		/// <summary>
		/// Never shows a dialog itself. Links created by other users return OtherUserWarning, and
		/// the revoke command turns that into extra warning text.
		/// </summary>
		public static async Task<RevokeFailReason> CanRevokeLiveLinkWithWarningWindow(TresorModel tresor, string linkCreatorFullName, string linkCreatorEmail, UserSpecificObjects currentUser)
		{
			var perm = await tresor.GetMyPermission();
			if(perm == TresorPermissionType.Viewer)
            {
				return RevokeFailReason.Permission;
            }
			if (linkCreatorEmail == currentUser.UserHandler.GetEmail())
			{
				return RevokeFailReason.NoReason;
			}
			return RevokeFailReason.OtherUserWarning;
		}
		/// <summary>
		/// Switches the dialog to the custom error screen. The OK button is configured only when
		/// hasOk is true. Each button invokes its action, and a null action makes the button do
		/// nothing.
		/// </summary>
		public void ShowErrorState(string header, string text, bool hasOk, string okText, string cancelText, Action okAction, Action cancelAction)
		{
			ShareVM.CurrentShareState = ShareState.ErrorState;
			ShareVM.CustomErrorStateVM = new CustomErrorViewModel();
			ShareVM.CustomErrorStateVM.CancelCommand = new DelegateCommand(a => cancelAction?.Invoke());
			if (hasOk)
			{
				ShareVM.CustomErrorStateVM.OkCommand = new DelegateCommand(a => okAction?.Invoke());
				ShareVM.CustomErrorStateVM.OkText = okText;
				ShareVM.CustomErrorStateVM.HasOkButton = true;
			}
			else
			{
				ShareVM.CustomErrorStateVM.OkText = "";
			}
			ShareVM.CustomErrorStateVM.CancelText = cancelText;
			ShareVM.CustomErrorStateVM.Header = header;
			ShareVM.CustomErrorStateVM.LongText = text;
		}
		/// <summary>
		/// Roles in ascending order from Viewer to Owner.
		/// </summary>
		public static List<Roles> RolesAsList()
		{
			return new List<Roles>(new[] { Roles.Viewer, Roles.Editor, Roles.Manager, Roles.Owner });
		}
		public static Roles RoleFromPermission(TresorPermissionType permType)
		{
			return RoleFromTresorPermission(permType);
		}
		/// <summary>
		/// Unknown, and any value not listed, map to Roles.Unknown.
		/// </summary>
		internal static Roles RoleFromTresorPermission(TresorPermissionType perm)
		{
			switch (perm)
			{
				case TresorPermissionType.Unknown: return Roles.Unknown;
				case TresorPermissionType.Viewer: return Roles.Viewer;
				case TresorPermissionType.Editor: return Roles.Editor;
				case TresorPermissionType.Manager: return Roles.Manager;
				case TresorPermissionType.Owner: return Roles.Owner;
				default: return Roles.Unknown;
			}
		}
		public static TresorPermissionType PermissionFromRole(Roles roleType)
		{
			return TresorPermissionFromRole(roleType);
		}
		/// <summary>
		/// Unknown, and any value not listed, map to TresorPermissionType.Unknown.
		/// </summary>
		public static TresorPermissionType TresorPermissionFromRole(Roles value)
		{
			switch (value)
			{
				case Roles.Viewer: return TresorPermissionType.Viewer;
				case Roles.Editor: return TresorPermissionType.Editor;
				case Roles.Manager: return TresorPermissionType.Manager;
				case Roles.Owner: return TresorPermissionType.Owner;
				case Roles.Unknown: return TresorPermissionType.Unknown;
				default: return TresorPermissionType.Unknown;
			}
		}

		/// <summary>
		/// Only inviter-deleted, the three rejected states and a started ownership transfer produce
		/// text. Every other state gives an empty string.
		/// </summary>
		private string notifConvert(TresorMembershipState state)
		{
			switch (state)
			{
				case TresorMembershipState.Error:
					return "";
				case TresorMembershipState.Invited:
					return "";
				case TresorMembershipState.InviterDeleted:
					return Resources.Members_Notification_InviterDeleted;
				case TresorMembershipState.Member:
					return "";
				case TresorMembershipState.RejectedLink:
					return Resources.Members_Notification_Declined;
				case TresorMembershipState.RejectedPending:
					return Resources.Members_Notification_Declined;
				case TresorMembershipState.RejectedRemoved:
					return Resources.Members_Notification_Declined;
				case TresorMembershipState.OwnershipTransferStarted:
					return Resources.Members_Notification_Unknown;
				default:
					return "";
			}
		}

		/// <summary>
		/// Orders by the Roles enum value, so the choices run from Viewer to Owner. OrderBy is
		/// stable, so equal roles keep their order.
		/// </summary>
		private List<RolesViewModel> sortRoles(List<RolesViewModel> roles)
		{
			return new List<RolesViewModel>(roles.OrderBy(item => item.Role));
		}
	}
}
