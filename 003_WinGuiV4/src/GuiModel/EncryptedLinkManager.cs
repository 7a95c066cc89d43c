/*
 * Creates, looks up, modifies and cancels encrypted and live links for files. It handles files
 * inside a tresor the user already has, and loose local files that are uploaded into the special
 * EncryptedLinks tresor. Lookups go through getTresor, which returns the user's loaded TresorModel
 * or else one lazily created temporary model cached in linksTresor. The interactive paths open a
 * modal ShareWindow over the main window, guarded by the isSharingWithWindow flag so only one such
 * dialog runs at a time. Silent shell requests run as prepare, then finish or cancel, keyed by the
 * request's file name in two concurrent dictionaries.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using LinkState = DotNetApiInterface.Enums.LinkState;
using SmartFormat;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.Dummies;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;

namespace WinGuiV4.GuiModel
{
	/// <summary>
	/// Derives from DestroyableTaskGuard and uses its DoTaskAsync for background work and its
	/// GlobalCanRunProvider for cancellable core calls.
	/// </summary>
	internal class EncryptedLinkManager : DestroyableTaskGuard, IEncryptedLinkManager
	{
		/// <summary>
		/// Maps a shell request's local file name to the relative path its upload landed on in the
		/// EncryptedLinks tresor. PrepareShareFileSilent writes it, FinishShareFileSilent reads and
		/// removes it, and CancelShellShareFile removes it.
		/// </summary>
		private readonly IDictionary<string, string> shellRequestRelPaths = new ConcurrentDictionary<string, string>();
		/// <summary>
		/// Maps a shell request's file name to the progress provider of its upload, so
		/// CancelShellShareFile can stop it; FinishShareFileSilent disposes and removes the entry,
		/// and Dispose disposes all that remain.
		/// </summary>
		private readonly IDictionary<string, IProgressProvider> shellRequestUploads = new ConcurrentDictionary<string, IProgressProvider>();
		private readonly IEventDispatcher guiDispatcher;
		/// <summary>
		/// Created on first need by getTresor for an id missing from TresorDict, then returned for
		/// every later missing id; Dispose destroys it.
		/// </summary>
		private TresorModel linksTresor;
		/// <summary>
		/// 0 while idle and 1 while a share dialog flow runs; only changed through Interlocked so
		/// two concurrent requests cannot both take it.
		/// </summary>
		private int isSharingWithWindow = 0;

		public UserSpecificObjects CurrentUser { get; private set; }

		/// <summary>
		/// The dispatcher may be null, in which case RunOnGui and RunOnGuiBlock do nothing.
		/// </summary>
		public EncryptedLinkManager(UserSpecificObjects currentUser, IEventDispatcher dispatcher) : base(false)
		{
			CurrentUser = currentUser;
			guiDispatcher = dispatcher;
		}

		/// <summary>
		/// Scans the loaded tresor's encrypted links for sharedFileId. When no entry matches, First
		/// throws InvalidOperationException and the live link with that id is read instead. An id
		/// missing from TresorDict throws KeyNotFoundException and the lookup is retried on a
		/// disposable temporary model through the TresorModel overload. Any other error is logged,
		/// shown in a dialog, and gives null.
		/// </summary>
		public async Task<string> GetShareUrlForSharedFileId(IRuntimeId tresorId, IRuntimeId sharedFileId)
		{
			try
			{
				var links = await CurrentUser.TresorHolder.TresorDict[tresorId].GetEncryptedLinks();
				var link = links.First(x => x.Key.Equals(sharedFileId));
				// The URL is stored as a SecureString; it is read under the record's read lock and
				// converted to a plain string.
				return link.Value.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString();
			}
			catch (InvalidOperationException ioexc)
			{
				// in this case link get was started using tmp tresor, swith
				var links = await CurrentUser.TresorHolder.TresorDict[tresorId].GetLiveLink(sharedFileId);
				// The live link handle is disposed once the URL has been read.
				using (links)
				{
					return links.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString();
				}
			}
			catch (KeyNotFoundException knfexc)
			{
				// we are creating a new link in our throwaway tresor
				using (TresorModel tresor = CurrentUser.TresorHolder.CreateTemporaryTresorModel(tresorId))
				{
					// The await sits inside the using block, so the temporary tresor is disposed
					// only after the lookup has finished.
					return await GetShareUrlForSharedFileId(tresor, sharedFileId);
				}
			}
			catch (IGarrimexError ex)
			{
				CurrentUser.Global.Log(true, "Garrimex error is thrown when getting full share url link for a file! ErrorCode: " + ex.ErrorString, WinguiErrorCodes.FileShareError, LogSeverity.Error, ex);
				CurrentUser.Global.LogACoreError(ex);

				// The dialog is posted to the GUI dispatcher without waiting, so the method
				// returns null at once while the user sees the message later.
				RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.ELC_FailedToGetShareUrl, global::WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error));
			}
			catch (Exception ex)
			{
				CurrentUser.Global.Log(true, "Exception is thrown when getting full share url link for a file!", ex, WinguiErrorCodes.FileShareError, LogSeverity.Error);

				RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.ELC_FailedToGetShareUrl, global::WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error));
			}
			return null;
		}

		/// <summary>
		/// Same fallback from encrypted link to live link as the id-based overload, but on a model
		/// the caller supplies and owns, so there is no KeyNotFoundException branch.
		/// </summary>
		public async Task<string> GetShareUrlForSharedFileId(TresorModel tresor, IRuntimeId sharedFileId)
		{
			try
			{
				var links = await tresor.GetEncryptedLinks();
				var link = links.First(x => x.Key.Equals(sharedFileId));
				return link.Value.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString();
			}
			catch (InvalidOperationException ioexc)
			{
				// in this case link get was started using tmp tresor, switch
				var links = await tresor.GetLiveLink(sharedFileId);
				using (links)
				{
					return links.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString();
				}
			}
			catch (IGarrimexError ex)
			{
				CurrentUser.Global.Log(true, "Garrimex error is thrown when getting full share url link for a file! ErrorCode: " + ex.ErrorString, WinguiErrorCodes.FileShareError, LogSeverity.Error, ex);
				CurrentUser.Global.LogACoreError(ex);

				RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.ELC_FailedToGetShareUrl, global::WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error));
			}
			catch (Exception ex)
			{
				CurrentUser.Global.Log(true, "Exception is thrown when getting full share url link for a file!", ex, WinguiErrorCodes.FileShareError, LogSeverity.Error);

				RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.ELC_FailedToGetShareUrl, global::WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error));
			}
			return null;
		}

		/// <summary>
		/// Asks the tresor for the single link by id instead of listing every link; unknown tresor
		/// ids resolve to the cached temporary model through getTresor.
		/// </summary>
		public async Task<string> GetShareUrlForSharedFileIdSlow(IRuntimeId tresorId, IRuntimeId sharedFileId)
		{
			try
			{
				var link = await getTresor(tresorId).GetEncryptedLink(sharedFileId);
				return link.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString();
			}
			catch (IGarrimexError ex)
			{
				CurrentUser.Global.Log(true, "Garrimex error is thrown when getting full share url link for a file! ErrorCode: " + ex.ErrorString, WinguiErrorCodes.FileShareError, LogSeverity.Error, ex);
				CurrentUser.Global.LogACoreError(ex);

				RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.ELC_FailedToGetShareUrl, global::WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error));
			}
			catch (Exception ex)
			{
				CurrentUser.Global.Log(true, "Exception is thrown when getting full share url link for a file!", ex, WinguiErrorCodes.FileShareError, LogSeverity.Error);

				RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.ELC_FailedToGetShareUrl, global::WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error));
			}
			return null;
		}

		/// <summary>
		/// For example, a loaded id A returns TresorDict[A]; a first call with an unloaded id X
		/// creates and caches a temporary model for X, and a later call with another unloaded id Y
		/// returns that same cached model.
		/// </summary>
		private TresorModel getTresor(IRuntimeId tresorId)
		{
			if (CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId))
			{
				return CurrentUser.TresorHolder.TresorDict[tresorId];
			}
			if (linksTresor == null)
			{
				linksTresor = CurrentUser.TresorHolder.CreateTemporaryTresorModel(tresorId);
			}
			return linksTresor;
		}

		/// <summary>
		/// Returns the whole link data read under the record's read lock, not only the URL; errors
		/// are logged and shown, and give null.
		/// </summary>
		public async Task<AEncryptedLinkData> GetShareDataForSharedFileId(IRuntimeId tresorId, IRuntimeId sharedFileId)
		{
			try
			{
				var links = await getTresor(tresorId).GetEncryptedLink(sharedFileId);
				return links.ReadLockAction(rl => rl.Data);
			}
			catch (IGarrimexError ex)
			{
				CurrentUser.Global.Log(true, "Garrimex error is thrown when getting full share url link for a file! ErrorCode: " + ex.ErrorString, WinguiErrorCodes.FileShareError, LogSeverity.Error, ex);
				CurrentUser.Global.LogACoreError(ex);

				RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.ELC_FailedToGetShareUrl, global::WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error));
			}
			catch (Exception ex)
			{
				CurrentUser.Global.Log(true, "Exception is thrown when getting full share url link for a file!", ex, WinguiErrorCodes.FileShareError, LogSeverity.Error);

				RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.ELC_FailedToGetShareUrl, global::WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error));
			}
			return null;
		}

		/// <summary>
		/// Returns true as soon as cloud info allows live links. Otherwise it forces a cloud info
		/// refresh and checks again, ignoring any exception from the refresh. If creation is still
		/// not allowed, a reader sees an upgrade prompt and another user sees a policy error; both
		/// paths return false.
		/// </summary>
		public async Task<bool> CheckCanCreateLink()
		{
			if (CurrentUser.Global.CloudInfo.IsAllowedToCreateLiveLinks)
			{
				return true;
			}
			try
			{
				CurrentUser.Global.ExecuteGetCloudInfo(CloudInfoRefreshMode.ForceRefresh, "createencryptedlink");
				if (CurrentUser.Global.CloudInfo.IsAllowedToCreateLiveLinks)
				{
					return true;
				}
			}
			catch
			{}
			if (CurrentUser.IsReader)
			{
				var resp = await MessageBoxShows.ShowUpgradeToProDialog(global::WinGuiV4.Properties.Resources.ELC_CantCreateEncryptedLinksWithReader, global::WinGuiV4.Properties.Resources.ELC_UpgradeYourPlan, global::WinGuiV4.Properties.Resources.MessageBox_Upgrade, global::WinGuiV4.Properties.Resources.MessageBox_Later);
				if (resp)
				{
					// Accepting the prompt opens the upgrade site; the method still returns false.
					CommonUtils.NavigateToUpgradeSite(CurrentUser.Global, UpgradeMetricsType.UpgradeMetrics_ModifyEncryptedLink);
				}
			}
			else
			{
				await MessageBoxShows.ShowUnknownErrorDialogAsync(global::WinGuiV4.Properties.Resources.EncryptedLinkErrorMessage_Policy, global::WinGuiV4.Properties.Resources.MessageBox_Close, MessageBoxIconTypes.Error, false, global::WinGuiV4.Properties.Resources.EncryptedLinkErrorMessage_PolicyDesc);
			}
			return false;
		}

		/// <summary>
		/// Dialog flow for a file already inside a loaded tresor, returning the link id or an
		/// invalid id. It lists the tresor's live links and looks for one whose relative path
		/// matches. A Ready match is copied to the clipboard, announced in a balloon and shown in
		/// the send-by-email state. Anything else opens the dialog in create state after the
		/// permission check.
		/// </summary>
		private async Task<IRuntimeId> shareFileInTresor(TresorModel tresor, string fileRelPath)
		{
			if (! await CheckCanCreateLink())
			{
				return new DummyInvalidRuntimeId();
			}
			// CompareExchange sets the flag to 1 only if it was 0; getting 1 back means another
			// dialog flow holds it, so this call returns without touching it.
			if (Interlocked.CompareExchange(ref isSharingWithWindow, 1, 0) == 1)
			{
				return new DummyInvalidRuntimeId();
			}
			// do not run this in sequence, just once an id is found return it
			IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>> lis = null;
			// lis is declared outside the try so the outer finally can dispose every live link
			// handle that GetLiveLinks returned, whichever branch returns.
			try
			{
				lis = await tresor.GetLiveLinks();
				// check if it is alrady in link manager /create/refresh is not needed

				ALiveLinkData dat = null;
				IRuntimeId linkId = null;
				bool isExisting = false;
				LinkState state = default(LinkState);
				// Stops at the first path match; the comparison, the data and the state are each
				// read in their own read-lock call.
				foreach (var kp in lis)
				{
					if (await kp.Value.ReadLockActionAsync(rla => CommonUtils.RelPathEquals(fileRelPath, rla.Data.RelPath)))
					{
						dat = await kp.Value.ReadLockActionAsync(rl => rl.Data);
						state = await kp.Value.ReadLockActionAsync(rl => rl.GetState());
						linkId = kp.Key;
						isExisting = true;
						break;
					}
				}

				// A match in any state other than Ready falls through to the create branch, just
				// like no match.
				if (isExisting && state == LinkState.Ready)
				{
					var sm = new ShareModel(CurrentUser, tresor.Id, this, tresor.DisplayName, await tresor.IsRmsTresor, CurrentUser.UserHandler.GetEmail(), false, false, "", linkId, dat);

					var completeShareUrl = dat.Url.ToStringFromSecureString();
					sm.ShareVM.SendLinkInEmailVM.LinkUrl = completeShareUrl;
					sm.ShareVM.SendLinkInEmailVM.RelPath = dat.RelPath;
					sm.ShareVM.SendLinkInEmailVM.IsFromModified = false;

					var sw = new ShareWindow
					{
						HostWindow = App.Current.MainWindow as IDialogHostWindow,
						DataContext = sm.ShareVM
					};
					// The URL reaches the clipboard and the balloon before the modal dialog opens,
					// so it can be used while the window is still showing.
					CommonUtils.ClipboardSetText(completeShareUrl);

					ShowBalloonTipForEncryptedLinkCopy(Path.GetFileName(dat.RelPath), completeShareUrl);

					sm.ShareVM.Dispatcher = new WpfEventDispatcher(sw.Dispatcher);
					sm.ShareVM.CurrentShareState = ShareState.SendLinkInEmail;
					try
					{
						// The share model is destroyed in finally whether the dialog closes
						// normally or throws; DestroyAsync is not awaited.
						await ((App.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(sw));
					}
					finally
					{
						sm.DestroyAsync();
					}

					return linkId;
				}
				else
				{
					UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_SSEL_InExistingTresor, false);

					// Each failure reason shows its own message and returns an invalid id;
					// Permission and any unlisted reason share the no-permission message. Only
					// NoReason continues to the dialog.
					var canMsg = await ShareModel.CanCreateFileLiveLink(tresor, CurrentUser);
					switch (canMsg)
					{
						case CreateFailReason.NoReason:
							break;
						case CreateFailReason.Policy:
							MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.LL_DisabledByPolicy, WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
							return new DummyInvalidRuntimeId();
						case CreateFailReason.DrmTresor:
							MessageBoxShows.ShowUnknownErrorDialog(WinGuiV4.Properties.Resources.LL_DrmProtectedFilesForbidden, WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
							return new DummyInvalidRuntimeId();
						case CreateFailReason.Permission:
						default:
							MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.LL_CreateFileLinkNoPermission, WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
							return new DummyInvalidRuntimeId();
					}

					// no such share already in this folder/etc, we need to create new one now
					// ReSharper disable once InconsistentlySynchronizedField
					var sm = new ShareModel(CurrentUser, tresor.Id, this, tresor.DisplayName, await tresor.IsRmsTresor, CurrentUser.UserHandler.GetEmail(), false, false, "", null, null);
					// The model was built with no link id and no link data, so the create view
					// starts empty and gets only the tresor-relative path, with no local full path
					// and EncryptedLinks tresor mode off.
					sm.ShareVM.CreateLiveLinksVM.RelPath = fileRelPath;
					sm.ShareVM.CreateLiveLinksVM.FullPathIfLocalFile = null;
					sm.ShareVM.CreateLiveLinksVM.IsEncryptedLinksTresorMode = false;

					var sw = new ShareWindow
					{
						HostWindow = App.Current.MainWindow as IDialogHostWindow,
						DataContext = sm.ShareVM
					};

					sm.ShareVM.Dispatcher = new WpfEventDispatcher(sw.Dispatcher);
					sm.ShareVM.CloseDialog = sw.CloseTheDialog;
					sm.ShareVM.CurrentShareState = ShareState.CreateLiveLink;
					// The dialog task is started before PrepareLink is awaited, so the window is
					// already open while the link is prepared; the outcome is read only after the
					// dialog closes.
					var shown = (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(sw);
					await sm.PrepareLink();
					try
					{
						await shown;

						// isLinkCreationSucceeded and preparedLinkId are set by the ShareModel
						// during the dialog; a failed or abandoned creation gives an invalid id.
						return sm.isLinkCreationSucceeded ? sm.preparedLinkId : new DummyInvalidRuntimeId();
					}
					finally
					{
						sm.DestroyAsync();
					}
				}
			}
			finally
			{
				// The flag is released only on paths that took it, since the early returns above
				// sit before this try.
				Interlocked.Exchange(ref isSharingWithWindow, 0);
				if (lis != null)
				{
					foreach (var kp in lis)
					{
						kp.Value.SafeDispose();
					}
				}
				// The dictionary is cleared after its handles are disposed, so no disposed handle
				// stays reachable from it.
				lis?.Clear();
			}
		}

		/// <summary>
		/// Looks the tresor up in TresorDict, which throws KeyNotFoundException for an unloaded id,
		/// and runs the dialog flow. With fromGui false the flow is started synchronously on the
		/// GUI dispatcher and this thread blocks on its result. With fromGui true it is awaited on
		/// the caller's context.
		/// </summary>
		public async Task<IRuntimeId> ShareFileInTresor(string fileRelPath, IRuntimeId tresorId, bool fromGui = false)
		{
			Func<Task<IRuntimeId>> shareRun = async () =>
			{
				var tresor = CurrentUser.TresorHolder.TresorDict[tresorId];
				return await shareFileInTresor(tresor, fileRelPath);
			};
			IRuntimeId ret = new DummyInvalidRuntimeId();
			if (!fromGui)
			{
				Task<IRuntimeId> tsk = null;
				RunOnGuiBlock(() => tsk = shareRun());
				tsk.Wait();
				return tsk.Result;
			}
			ret = await shareRun();
			return ret;
		}

		/// <summary>
		/// Entry for sharing a local path through the EncryptedLinks tresor. A path inside a tresor
		/// gets an error dialog and an invalid id unless that tresor is loaded but not mounted. For
		/// example, a file inside a mounted tresor is refused, while a file under no tresor, or
		/// under a loaded but unmounted one, goes on to shareWithHiddenTresor.
		/// </summary>
		public async Task<IRuntimeId> ShareFileOutOfTresorWithWindow(string linkFile)
		{
			// Runs shareWithHiddenTresor on the GUI dispatcher and blocks the caller until the
			// whole dialog flow has finished.
			Func<IRuntimeId> defRet = () =>
			{
				var ret = new DummyInvalidRuntimeId();
				Task<IRuntimeId> tsk = null;
				RunOnGuiBlock(() => tsk = shareWithHiddenTresor(linkFile));
				tsk?.Wait();
				return tsk.Result;
			};

			try
			{
				string relPath;
				var tresorId = CurrentUser.GetTresorIDFromLocalPath(linkFile, out relPath);

				// if we are inside a tresored folder, and it is mounted, we should not return this result
				if (!tresorId.IsInvalid &&
					!string.IsNullOrEmpty(relPath) &&
					!(CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId) && !CurrentUser.TresorHolder.TresorDict[tresorId].IsMountedSlow))
				{
					RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.ELC_TresoredFileWithHiddenTresor, global::WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, true));
					return new DummyInvalidRuntimeId();
				}
				return defRet();
			}
			catch (IGarrimexError ex)
			{
				CurrentUser.Global.Log(true, "Error when determining synced file!", WinguiErrorCodes.FileShareError, LogSeverity.Error, ex);
				CurrentUser.Global.LogACoreError(ex);

				// A core error while resolving the path is logged, and the file is still shared
				// through the EncryptedLinks tresor.
				return defRet();
			}
		}

		/// <summary>
		/// Returns true with the tresor id and relative path only when the path maps to a tresor
		/// and has a non-empty relative path, and that tresor is not loaded-but-unmounted. In every
		/// other case, including a core error, the outputs are an invalid id and null. This is the
		/// same test ShareFileOutOfTresorWithWindow uses.
		/// </summary>
		public bool IsFileInSyncedTresor(string fileFullPath, out IRuntimeId outId, out string fileRelPath)
		{
			try
			{
				var ret = CurrentUser.GetTresorIDFromLocalPath(fileFullPath, out fileRelPath);

				if (ret.IsInvalid ||
					string.IsNullOrEmpty(fileRelPath) ||
					(CurrentUser.TresorHolder.TresorDict.ContainsKey(ret) && !CurrentUser.TresorHolder.TresorDict[ret].IsMountedSlow))
				{
					outId = new DummyInvalidRuntimeId();
					fileRelPath = null;
					return false;
				}
				outId = ret;
				return true;
			}
			catch (IGarrimexError ex)
			{
				CurrentUser.Global.Log(true, "Error when determining synced file!", WinguiErrorCodes.FileShareError, LogSeverity.Error, ex);
				CurrentUser.Global.LogACoreError(ex);

				outId = new DummyInvalidRuntimeId();
				fileRelPath = null;
				return false;
			}
		}

		/// <summary>
		/// Asks the tresor's cloud browser operations for the file at fileRelPath and returns true
		/// only when no error is reported and a file handle came back. err starts as an unknown
		/// error, so a callback that never runs counts as a failure and is logged.
		/// </summary>
		public bool IsFileInThisSyncedTresor(string fileRelPath, TresorModel tresor)
		{
			IGarrimexError err = WinZenlavoError.CreateUnknownError("Not initialized");
			IFileTransactions file = null;
			tresor.UseCloudBrowserOperations(cloudOperations =>
			err = cloudOperations.GetFile(fileRelPath, out file)
			);
			if (!err.IsError && file != null)
			{// it exists, we checked it before
				file.SafeDispose();
				return true;
			}
			else
			{
				CurrentUser.Global.Log(true, "Error when getting file! " + err.ErrorString, WinguiErrorCodes.FileShareError, LogSeverity.Error, err);
				// does not exist, noway to share
				file.SafeDispose();
				return false;
			}
		}

		/// <summary>
		/// existingId is preset to an invalid id so the out value is set even if
		/// CanCreateEncryptedLink throws. The result is isExistingShare when that call reports no
		/// error; an error result or any exception gives false.
		/// </summary>
		public bool IsExistingShare(IFileTransactions file, TresorModel tresor, out IRuntimeId existingId)
		{
			existingId = new DummyInvalidRuntimeId();
			try
			{
				bool isExistingShare;
				if (!tresor.CanCreateEncryptedLink(file, out isExistingShare, out existingId).IsError)
				{
					return isExistingShare;
				}
			}
			catch
			{}
			return false;
		}

		/// <summary>
		/// Silent link creation if possible
		/// </summary>
		public async Task<UploadEncryptedLinkStatus> PrepareShareFileSilent(PrepareEncryptedLinkRequest request)
		{
			// First step of silent shell sharing, with no dialog. A file in a mounted synced
			// tresor gets a live link prepared in place. Any other file is uploaded to a random
			// folder in the EncryptedLinks tresor, its relative path is kept for
			// FinishShareFileSilent, and a link is prepared on it. The status carries the URL or
			// an error header and text; a cancelled upload returns null.
			IRuntimeId tresorId;
			string relPath;
			if (IsFileInSyncedTresor(request.FileName, out tresorId, out relPath))
			{
				var status = new UploadEncryptedLinkStatus
							{
								FileName = request.FileName,
								Success = false
							};
				IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> preparedData;
				IRuntimeId prepId;
				bool isExisting;
				// CreateLiveLink prepares a link for the path or reports an existing one; an error
				// or an invalid prepared id becomes an early-check error status.
				var ret = CurrentUser.TresorHolder.TresorDict[tresorId].CreateLiveLink(GlobalCanRunProvider, relPath, out isExisting, out prepId, out preparedData);
				if (ret.IsError || prepId.IsInvalid)
				{
					var errData = new EncryptedErrorMessageViewModel(EncryptedErrorType.EarlyCheckError, ret.ErrorString.ToGarrimexErrorCode());
					status.ErrorTitle = errData.ErrorHeader;
					status.ErrorMessage = errData.ErrorText;
					return status;
				}
				status.Url = preparedData.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString();
				status.Success = true;
				return status;
			}
			else
			{
				var errData = new UploadEncryptedLinkStatus
							{
								FileName = request.FileName
							};
				try
				{
					IRuntimeId elTresId;
					bool elTresHadToCreate;
					// Creates the EncryptedLinks tresor on first use, or returns its id if it
					// already exists.
					var err = CurrentUser.TresorHandler.CreateOrGetSpecialTresor(GlobalCanRunProvider, SpecialTresorType.EncryptedLinks, out elTresId, out elTresHadToCreate);
					if (err.IsError)
					{
						var ret = new EncryptedErrorMessageViewModel(EncryptedErrorType.UploadFailed, err.ErrorString.ToGarrimexErrorCode());
						errData.ErrorTitle = ret.ErrorHeader;
						errData.ErrorMessage = ret.ErrorText;
						errData.Success = false;
						return errData;
					}
					// This temporary model serves the upload check and the upload only; the link
					// itself is later created through getTresor(elTresId), which returns a loaded
					// model or the cached linksTresor.
					using (var tresor = CurrentUser.TresorHolder.CreateTemporaryTresorModel(elTresId))
					{
						var exp = DateTime.Now.ToUniversalTime() + CurrentUser.Global.CloudInfo.MaximumLiveLinkExpirationTime;
						var can = tresor.CanUploadAndCreateEncryptedLink(request.FileName);
						if (can.IsError)
						{
							CurrentUser.Global.Log(true, "Failed to query canadhocuploadandshare!", WinguiErrorCodes.FileShareError, LogSeverity.Error, can);
							var ret = new EncryptedErrorMessageViewModel(EncryptedErrorType.EarlyCheckError, can.ErrorString.ToGarrimexErrorCode());
							var res = new UploadEncryptedLinkStatus
										{
											FileName = request.FileName,
											ErrorTitle = ret.ErrorHeader,
											ErrorMessage = ret.ErrorText,
											Success = false
										};
							return res;
						}
						relPath = null;
						// The disposable returned by DisableGamification stays in effect for the
						// whole upload and ends when the using block closes.
						using(CurrentUser.UserHandler.DisableGamification())
						{
						CloudBrowserOperations cloudOperations = new CloudBrowserOperations(tresor, CurrentUser);
						try
						{
							// A child of GlobalCanRunProvider is registered under the file name,
							// but only if no entry exists yet, so CancelShellShareFile can stop
							// this upload.
							IProgressProvider progressProvider = GlobalCanRunProvider.CreateChild();
							if (!shellRequestUploads.ContainsKey(request.FileName))
							{
								shellRequestUploads.Add(request.FileName, progressProvider);
							}
							// relPath receives the tresor-relative location where the file was
							// placed, which the link creation below needs.
							var uploadErr = cloudOperations.UploadFileToRandomFolder(request.FileName, out relPath, 5, 500, null, progressProvider);
							// A cancelled upload is not reported as a failure; the next check
							// returns null instead of a status.
							if (uploadErr.IsError && uploadErr.ErrorString.ToGarrimexErrorCode() != GarrimexErrorCode.OperationCancelled)
							{
									var ret = new EncryptedErrorMessageViewModel(EncryptedErrorType.UploadFailed, uploadErr.ErrorString.ToGarrimexErrorCode());

								errData.ErrorTitle = ret.ErrorHeader;
								errData.ErrorMessage = ret.ErrorText;
								errData.Success = false;
								return errData;
							}
							if (uploadErr.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.OperationCancelled)
							{
								return null;
							}
						}
						catch (IGarrimexError ex)
						{
								var ret = new EncryptedErrorMessageViewModel(EncryptedErrorType.UploadFailed, ex.ErrorString.ToGarrimexErrorCode());

							errData.ErrorTitle = ret.ErrorHeader;
							errData.ErrorMessage = ret.ErrorText;
							errData.Success = false;
							return errData;
						}
						catch (Exception)
						{
						}
						finally
						{
							// The cloud operations object is destroyed in finally on every exit
							// from the upload block, without awaiting the destruction.
							cloudOperations?.DestroyAsync();
						}
						}
						// Adds the path, or overwrites an older one when the same file name is
						// prepared again, so finish and cancel always see the latest upload.
						if (!shellRequestRelPaths.ContainsKey(request.FileName))
						{
							shellRequestRelPaths.Add(request.FileName, relPath);
						}
						else
						{
							shellRequestRelPaths[request.FileName] = relPath;
						}

						IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> preparedData;
						IRuntimeId prepId;
						bool isExisting;
						var ret2 = getTresor(elTresId).CreateLiveLink(GlobalCanRunProvider, relPath, out isExisting, out prepId, out preparedData);
						if (ret2.IsError || prepId.IsInvalid)
						{
							var errData2 = new EncryptedErrorMessageViewModel(EncryptedErrorType.EarlyCheckError, ret2.ErrorString.ToGarrimexErrorCode());
							errData.ErrorTitle = errData2.ErrorHeader;
							errData.ErrorMessage = errData2.ErrorText;
							return errData;
						}
						// Success is reported with the URL of the prepared link; the link still
						// needs FinishShareFileSilent to get its expiration, limit and password.
						errData.Url = preparedData.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString();
						errData.Success = true;
						return errData;
					}
				}
				catch (IGarrimexError ex)
				{
					var ret = new EncryptedErrorMessageViewModel(EncryptedErrorType.EarlyCheckError, ex.ErrorString.ToGarrimexErrorCode());
					errData.Success = false;
					errData.ErrorTitle = ret.ErrorHeader;
					errData.ErrorMessage = ret.ErrorText;
					CurrentUser.Global.Log(true, "Failed to prepare link silently. " + ex.ErrorString, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error, ex);
					return errData;
				}
				catch (Exception ex)
				{
					errData.Success = false;
					errData.ErrorTitle = Properties.Resources.Outlook_UnknownErrorHeader;
					errData.ErrorMessage = Properties.Resources.Outlook_UnknownErrorDescription;
					errData.FileName = request.FileName;
					CurrentUser.Global.Log(true, "Failed to prepare link silently.", ex, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error);
					return errData;
				}
			}
		}

		/// <summary>
		/// Silent link creation if possible
		/// </summary>
		public async Task<CreateEncryptedLinkResponse> FinishShareFileSilent(CreateEncryptedLinkRequest request)
		{
			// Second step of silent shell sharing. It first drops the upload's progress provider.
			// A synced file is looked up again through CreateLiveLink; an existing Ready link
			// returns its URL unchanged, and otherwise the link is initialised with the request's
			// expiration, download limit and password and then read back. A file outside synced
			// tresors uses the path kept by PrepareShareFileSilent, and that entry is removed at
			// the end.
			try
			{
				// Any failure while dropping the provider is swallowed so the link can still be
				// finished.
				if (shellRequestUploads.ContainsKey(request.FileName))
				{
					shellRequestUploads[request.FileName].SafeDispose();
					shellRequestUploads[request.FileName] = null;
					shellRequestUploads.Remove(request.FileName);
				}
			}
			catch
			{}
			IRuntimeId tresorId;
			string relPath;
			if (IsFileInSyncedTresor(request.FileName, out tresorId, out relPath))
			{
				try
				{
					// For example, ExpirationDays 7 gives now in UTC plus 7 days, while 0 or a
					// negative value gives plus 30 days. An ExpirationDays of 0 also passes false
					// as the expiration flag to InitLiveLink.
					var exp = DateTime.Now.ToUniversalTime() + TimeSpan.FromDays(request.ExpirationDays > 0 ? request.ExpirationDays : 30);

					// first check if it exists, in which case we dont really need to do setSeenAt
					bool isExisting;
					IRuntimeId prepId;
					IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> preparedData;
					var ret = CurrentUser.TresorHolder.TresorDict[tresorId].CreateLiveLink(GlobalCanRunProvider, relPath, out isExisting, out prepId, out preparedData);
					if (isExisting)
					{
						// An existing Ready link is returned as is, without InitLiveLink, so the
						// request's expiration, download limit and password are not applied to it.
						if (preparedData.ReadLockAction(rl => rl.IsInState(LinkState.Ready)))
						{
							using (var aux = await CurrentUser.TresorHolder.TresorDict[tresorId].GetLiveLink(prepId))
							{
								return new CreateEncryptedLinkResponse
										{
											Success = true,
											FileName = request.FileName,
											Url = aux.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString()
										};
							}
						}
					}
					if (isExisting)
					{
						// An empty or null password becomes an empty SecureString; a DownloadLimit
						// of 0 passes false as the limit flag, and the limit is cast to uint.
						CurrentUser.TresorHolder.TresorDict[tresorId].InitLiveLink(GlobalCanRunProvider, prepId, request.ExpirationDays != 0, exp, request.DownloadLimit != 0, (uint)request.DownloadLimit,
																		string.IsNullOrEmpty(request.Password)
																			? new SecureString()
																			: request.Password.ToSecureString());
						return new CreateEncryptedLinkResponse
								{
									Success = true,
									FileName = request.FileName,
									Url = preparedData.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString()
								};
					}


					// Only reached when CreateLiveLink found no existing link, so its error and
					// prepared id decide whether initialisation can go ahead.
					if (ret.IsError || prepId.IsInvalid)
					{
						var res = new CreateEncryptedLinkResponse();
						var errData2 = new EncryptedErrorMessageViewModel(EncryptedErrorType.EarlyCheckError, ret.ErrorString.ToGarrimexErrorCode());
						res.ErrorTitle = errData2.ErrorHeader;
						res.ErrorMessage = errData2.ErrorText;
						return res;
					}
					ret = CurrentUser.TresorHolder.TresorDict[tresorId].InitLiveLink(GlobalCanRunProvider, prepId, request.ExpirationDays != 0, exp, request.DownloadLimit != 0, (uint)request.DownloadLimit,
																				request.Password.ToSecureString());
					if (ret.IsError || prepId.IsInvalid)
					{
						var res = new CreateEncryptedLinkResponse();
						var errData2 = new EncryptedErrorMessageViewModel(EncryptedErrorType.EarlyCheckError, ret.ErrorString.ToGarrimexErrorCode());
						res.ErrorTitle = errData2.ErrorHeader;
						res.ErrorMessage = errData2.ErrorText;
						return res;
					}
					// The link is fetched again after InitLiveLink, so the URL comes from the
					// initialised link.
					using (var data = await CurrentUser.TresorHolder.TresorDict[tresorId].GetLiveLink(prepId))
					{
						return new CreateEncryptedLinkResponse
								{
									Success = true,
									FileName = request.FileName,
									Url = data.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString()
								};
					}
				}
				catch (IGarrimexError ex)
				{
					var ret = new EncryptedErrorMessageViewModel(EncryptedErrorType.EarlyCheckError, ex.ErrorString.ToGarrimexErrorCode());
					var res = new CreateEncryptedLinkResponse();
					res.Success = false;
					res.ErrorTitle = ret.ErrorHeader;
					res.ErrorMessage = ret.ErrorText;
					res.FileName = request.FileName;
					

					CurrentUser.Global.Log(true, "Failed to create link silently. " + ex.ErrorString, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error, ex);
					return res;
				}
				catch (Exception ex)
				{
					var res = new CreateEncryptedLinkResponse();
					res.Success = false;
					res.ErrorTitle = Properties.Resources.Outlook_UnknownErrorHeader;
					res.ErrorMessage = Properties.Resources.Outlook_UnknownErrorDescription;
					res.FileName = request.FileName;
					CurrentUser.Global.Log(true, "Failed to create link silently.", ex, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error);
					return res;
				}
			}
			else
			{
				var celR = new CreateEncryptedLinkResponse
							{
								FileName = request.FileName
							};
				try
				{
					bool elTresHadToCreate;
					// The EncryptedLinks tresor id is written into tresorId, replacing the invalid
					// value left by IsFileInSyncedTresor.
					var err = CurrentUser.TresorHandler.CreateOrGetSpecialTresor(GlobalCanRunProvider, SpecialTresorType.EncryptedLinks, out tresorId, out elTresHadToCreate);
					if (err.IsError)
					{
						var ret = new EncryptedErrorMessageViewModel(EncryptedErrorType.UploadFailed, err.ErrorString.ToGarrimexErrorCode());
						celR.ErrorTitle = ret.ErrorHeader;
						celR.ErrorMessage = ret.ErrorText;
						celR.Success = false;
						return celR;
					}
					// Without a path kept by PrepareShareFileSilent for this file name there is
					// nothing to link, so an unknown-error response is returned.
					if (!shellRequestRelPaths.ContainsKey(request.FileName))
					{
						celR.ErrorTitle = Properties.Resources.Outlook_UnknownErrorHeader;
						celR.ErrorMessage = Properties.Resources.Outlook_UnknownErrorDescription;
						celR.Success = false;
						return celR;
					}
					// The inner finally removes the kept path whatever the outcome, so a second
					// finish for the same file name stops at the check above.
					try
					{
						var wherePutRet = shellRequestRelPaths[request.FileName];
						var exp = DateTime.Now.ToUniversalTime() + TimeSpan.FromDays(request.ExpirationDays > 0 ? request.ExpirationDays : 30);

						bool isExisting;
						IRuntimeId prepId;
						IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> preparedData;
						var ret = getTresor(tresorId).CreateLiveLink(GlobalCanRunProvider, wherePutRet, out isExisting, out prepId, out preparedData);
						if (ret.IsError || prepId.IsInvalid)
						{
							var errData2 = new EncryptedErrorMessageViewModel(EncryptedErrorType.EarlyCheckError, ret.ErrorString.ToGarrimexErrorCode());
							celR.ErrorTitle = errData2.ErrorHeader;
							celR.ErrorMessage = errData2.ErrorText;
							return celR;
						}

						if (isExisting)
						{
							if (preparedData.ReadLockAction(rl => rl.IsInState(LinkState.Ready)))
							{
								using (var data = await getTresor(tresorId).GetLiveLink(prepId))
								{
									celR.Success = !ret.IsError;
									// A null link handle leaves the URL as an empty string rather
									// than null.
									celR.Url = data?.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString() ?? "";

									return celR;
								}
							}
						}
						ret = getTresor(tresorId).InitLiveLink(GlobalCanRunProvider, prepId, request.ExpirationDays != 0, exp, request.DownloadLimit != 0, (uint)request.DownloadLimit,
																string.IsNullOrEmpty(request.Password)
																	? new SecureString()
																	: request.Password.ToSecureString());
						if (ret.IsError || prepId.IsInvalid)
						{
							var errData2 = new EncryptedErrorMessageViewModel(EncryptedErrorType.EarlyCheckError, ret.ErrorString.ToGarrimexErrorCode());
							celR.ErrorTitle = errData2.ErrorHeader;
							celR.ErrorMessage = errData2.ErrorText;
							return celR;
						}
						using (var data = await getTresor(tresorId).GetLiveLink(prepId))
						{
							celR.Success = !ret.IsError;
							celR.Url = data?.ReadLockAction(rl => rl.Data.Url).ToStringFromSecureString() ?? "";

							return celR;
						}
					}
					finally
					{
						try
						{
							// Removal errors are swallowed so they cannot replace the response
							// being returned.
							shellRequestRelPaths.Remove(request.FileName);
						}
						catch
						{}
					}
				}
				catch (IGarrimexError ex)
				{
					celR.Success = false;
					var ret = new EncryptedErrorMessageViewModel(EncryptedErrorType.EarlyCheckError, ex.ErrorString.ToGarrimexErrorCode());
					celR.ErrorTitle = ret.ErrorHeader;
					celR.ErrorMessage = ret.ErrorText;
					CurrentUser.Global.Log(true, "Failed to create link silently. " + ex.ErrorString, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error, ex);

					return celR;
				}
				catch (Exception ex)
				{
					celR.Success = false;
					celR.ErrorTitle = Properties.Resources.Outlook_UnknownErrorHeader;
					celR.ErrorMessage = Properties.Resources.Outlook_UnknownErrorDescription;
					CurrentUser.Global.Log(true, "Failed to create link silently.", ex, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error);
					return celR;
				}
			}
		}

		/// <summary>
		/// Silent link creation cancelation
		/// </summary>
		public void CancelShellShareFile(CancelRequest request)
		{
			// Cancels a silent shell share; a null file name returns at once. It stops a running
			// upload, forgets the kept path, and removes the prepared link. For a synced file,
			// CreateLiveLink supplies the prepared id that is removed. Otherwise, only if a path
			// had been kept, the link for that path in the EncryptedLinks tresor is found the same
			// way and removed. Errors are logged, never thrown.
			if (request.FileName == null)
			{
				return;
			}
			if (shellRequestUploads.ContainsKey(request.FileName))
			{
				// The provider is only stopped here and stays in the dictionary;
				// FinishShareFileSilent or Dispose disposes it.
				shellRequestUploads[request.FileName].Stop();
			}
			string relPath = null;
			// The kept path is read before it is removed, because the EncryptedLinks branch below
			// needs it.
			if (shellRequestRelPaths.TryGetValue(request.FileName, out relPath))
			{
				shellRequestRelPaths.Remove(request.FileName);
			}
			try
			{
				IRuntimeId tresorId;
				string relPathTmp;
				if (IsFileInSyncedTresor(request.FileName, out tresorId, out relPathTmp))
				{
					IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> preparedData;
					IRuntimeId prepId;
					bool isExisting;

					var ret = CurrentUser.TresorHolder.TresorDict[tresorId].CreateLiveLink(GlobalCanRunProvider, relPathTmp, out isExisting, out prepId, out preparedData);
					if (!ret.IsError)
					{
						CurrentUser.TresorHolder.TresorDict[tresorId].RemoveLiveLink(GlobalCanRunProvider, prepId);
					}
				}
				else
				{
					bool elTresHadToCreate;
					// No kept path means no upload ever finished for this file name, so there is
					// no link to remove.
					if (relPath == null)
					{
						return;
					}
					var err = CurrentUser.TresorHandler.CreateOrGetSpecialTresor(GlobalCanRunProvider, SpecialTresorType.EncryptedLinks, out tresorId, out elTresHadToCreate);
					if (err.IsError)
					{
						return;
					}

					IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> preparedData;
					IRuntimeId prepId;

					bool isExisting;
					var ret = getTresor(tresorId).CreateLiveLink(GlobalCanRunProvider, relPath, out isExisting, out prepId, out preparedData);
					if (!ret.IsError)
					{
						getTresor(tresorId).RemoveLiveLink(GlobalCanRunProvider, prepId);
					}
				}
			}
			catch (IGarrimexError ex)
			{
				CurrentUser.Global.Log(true, "Failed to remove link silently. " + ex.ErrorString, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error, ex);
			}
			catch (Exception ex)
			{
				CurrentUser.Global.Log(true, "Failed to remove link silently.", ex, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error);
			}
		}

		/// <summary>
		/// Builds a map from tresor id to that tresor's encrypted links, keyed by link id. Every
		/// loaded tresor is listed, followed by the EncryptedLinks tresor read through a temporary
		/// model. The link handles go to the caller unchanged.
		/// </summary>
		public async Task<IDictionary<IRuntimeId, IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>>>> GetAllEncryptedLinks()
		{
			Dictionary<IRuntimeId, IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>>> ret = new Dictionary<IRuntimeId, IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>>>();
			// ToArray snapshots the tresors, so changes to TresorDict during the awaits below do
			// not affect the loop.
			foreach (TresorModel tresor in CurrentUser.TresorHolder.TresorDict.Values.ToArray())
			{
				if (tresor == null)
				{
					continue;
				}
				var tresorId = tresor.Id;
                // The entry is added before the fetch, so a tresor whose links fail to load still
                // appears with an empty map.
                ret.Add(tresorId, new Dictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>>());
				try
				{
					var encLinks = await tresor.GetEncryptedLinks();
                    foreach (var link in encLinks)
					{
						ret[tresorId].Add(link.Key, link.Value);
					}
				}
				catch (IGarrimexError ex)
				{
					CurrentUser.Global.Log(true, "Failed to get links from one tresor. " + ex.ErrorString, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error, ex);
				}
				catch (Exception ex)
				{
					CurrentUser.Global.Log(true, "Failed to get links from one tresor.", ex, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error);
				}
			}
			try
			{
				IRuntimeId elTresId;
				bool elTresHadToCreate;
				var err = CurrentUser.TresorHandler.CreateOrGetSpecialTresor(GlobalCanRunProvider, SpecialTresorType.EncryptedLinks, out elTresId, out elTresHadToCreate);
				if (!err.IsError && !elTresId.IsInvalid)
				{
				    using (var ttm = CurrentUser.TresorHolder.CreateTemporaryTresorModel(elTresId))
					{
                        // If elTresId is already a key from the loop above, Add throws
                        // ArgumentException, which is caught and logged below, and those links are
                        // not added a second time.
                        ret.Add(elTresId, new Dictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>>());

						var encLinks = await ttm.GetEncryptedLinks();
                        foreach (var link in encLinks)
						{
							ret[elTresId].Add(link.Key, link.Value);
						}
					}
				}
			}
			catch (IGarrimexError ex)
			{
				CurrentUser.Global.Log(true, "Failed to get links from EL tresor. " + ex.ErrorString, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error, ex);
			}
			catch (Exception ex)
			{
				CurrentUser.Global.Log(true, "Failed to get links from EL tresor.", ex, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error);
			}
			return ret;
		}

		/// <summary>
		/// Same shape and error handling as GetAllEncryptedLinks, but it collects live link records
		/// instead of encrypted link records.
		/// </summary>
		public async Task<IDictionary<IRuntimeId, IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>>>> GetAllLiveLinks()
		{
			Dictionary<IRuntimeId, IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>>> ret = new Dictionary<IRuntimeId, IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>>>();
			foreach (TresorModel tresor in CurrentUser.TresorHolder.TresorDict.Values.ToArray())
			{
				if (tresor == null)
				{
					continue;
				}
				var tresorId = tresor.Id;
				ret.Add(tresorId, new Dictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>>());
				try
				{
					var encLinks = await tresor.GetLiveLinks();
					foreach (var link in encLinks)
					{
						ret[tresorId].Add(link.Key, link.Value);
					}
				}
				catch (IGarrimexError ex)
				{
					CurrentUser.Global.Log(true, "Failed to get live links from one tresor. " + ex.ErrorString, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error, ex);
				}
				catch (Exception ex)
				{
					CurrentUser.Global.Log(true, "Failed to get live links from one tresor.", ex, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error);
				}
			}
			try
			{
				IRuntimeId elTresId;
				bool elTresHadToCreate;
				var err = CurrentUser.TresorHandler.CreateOrGetSpecialTresor(GlobalCanRunProvider, SpecialTresorType.EncryptedLinks, out elTresId, out elTresHadToCreate);
				if (!err.IsError && !elTresId.IsInvalid)
				{
				    using (var ttm = CurrentUser.TresorHolder.CreateTemporaryTresorModel(elTresId))
					{
						ret.Add(elTresId, new Dictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>>());

						var encLinks = await ttm.GetLiveLinks();
						foreach (var link in encLinks)
						{
							ret[elTresId].Add(link.Key, link.Value);
						}
					}
				}
			}
			catch (IGarrimexError ex)
			{
				CurrentUser.Global.Log(true, "Failed to get live links from EL tresor. " + ex.ErrorString, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error, ex);
			}
			catch (Exception ex)
			{
				CurrentUser.Global.Log(true, "Failed to get live links from EL tresor.", ex, WinguiErrorCodes.EncryptedLinkError, LogSeverity.Error);
			}
			return ret;
		}

		/// <summary>
		/// Dialog flow for a local file or folder outside synced tresors. It refuses files above
		/// MaximumLiveLinkFileSize, takes the isSharingWithWindow flag, and checks that the path
		/// exists and that a link may be created. It then opens the ShareWindow in EncryptedLinks
		/// tresor mode, where the ShareModel started by StartWork does the upload and link
		/// creation.
		/// </summary>
		private async Task<IRuntimeId> shareWithHiddenTresor(String fullPath)
		{
			// The size check runs before the flag is taken, so the rejection dialog never holds
			// it; folders skip the check because File.Exists is false for them.
			if (File.Exists(fullPath) && (ulong)new FileInfo(fullPath).Length > CurrentUser.Global.CloudInfo.MaximumLiveLinkFileSize)
			{
				await MessageBoxShows.ShowUnknownErrorDialogAsync(global::WinGuiV4.Properties.Resources.EncryptedLinkErrorMessage_BigFile,
				                                global::WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false,
				                                global::WinGuiV4.Properties.Resources.EncryptedLinkErrorMessage_BigFileDesc + " " + CommonUtils.FormatBytes(CurrentUser.Global.CloudInfo.MaximumLiveLinkFileSize, "MB", true));
				return new DummyInvalidRuntimeId();
			}
			if (Interlocked.CompareExchange(ref isSharingWithWindow, 1, 0) == 1)
			{
				return new DummyInvalidRuntimeId();
			}
			try
			{
				bool isDir = Directory.Exists(fullPath);
				bool isFile = File.Exists(fullPath);

				if (!isDir && !isFile)
				{
					return new DummyInvalidRuntimeId();
				}

				// Can the user create live link from the file at all
				// either create the special tresor, or if it does not exist create fake model
				var reason = CreateFailReason.NoReason;
				// Uses the cached linksTresor when it exists; otherwise it creates or gets the
				// EncryptedLinks tresor and resolves it through getTresor, which may create and
				// cache linksTresor.
				var tresor = linksTresor;
				if (tresor == null)
				{
					IRuntimeId elTresId;
					bool elTresHadToCreate;
					if (CurrentUser.TresorHandler.CreateOrGetSpecialTresor(GlobalCanRunProvider, SpecialTresorType.EncryptedLinks, out elTresId, out elTresHadToCreate).IsError)
					{
						return new DummyInvalidRuntimeId();
					}
					tresor = getTresor(elTresId);
				}
				if (isDir)
				{
					reason = await ShareModel.CanCreateFolderTresorLiveLink(tresor, CurrentUser);
				}
				else
				{
					reason = await ShareModel.CanCreateFileLiveLink(tresor, CurrentUser);
				}
				switch (reason)
				{
					case CreateFailReason.NoReason:
						break;

					case CreateFailReason.Policy:
						MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.LL_DisabledByPolicy, WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
						return new DummyInvalidRuntimeId();
					// DrmTresor ends the flow without a message here, unlike shareFileInTresor.
					case CreateFailReason.DrmTresor:
						return new DummyInvalidRuntimeId();

					case CreateFailReason.Permission:
					default:
						MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.LL_FailedToPrepareLinkGeneral, WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
						return new DummyInvalidRuntimeId();
				}

				// ReSharper disable once InconsistentlySynchronizedField
				var sm = new ShareModel(CurrentUser, this, Path.GetFileName(fullPath), false, false);
				sm.ShareVM.CreateLiveLinksVM.FullPathIfLocalFile = fullPath;
				sm.ShareVM.CreateLiveLinksVM.IsEncryptedLinksTresorMode = true;
				var sw = new ShareWindow
				{
					HostWindow = App.Current.MainWindow as IDialogHostWindow,
					DataContext = sm.ShareVM
				};
				sm.ShareVM.Dispatcher = new WpfEventDispatcher(sw.Dispatcher);
				sm.ShareVM.CurrentShareState = ShareState.CreateLiveLink;
				// StartWork is called before the dialog is shown, so the work runs while the
				// window is open; the result is read after it closes.
				sm.StartWork();
				try
				{
					await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(sw);
					return sm.isLinkCreationSucceeded ? sm.preparedLinkId : new DummyInvalidRuntimeId();
				}
				finally
				{
					// ReSharper disable once InconsistentlySynchronizedField
					sm.DestroyAsync();
				}
			}
			finally
			{
				// Released in finally so a failed or cancelled dialog does not block later share
				// requests.
				Interlocked.Exchange(ref isSharingWithWindow, 0);
			}
		}

		/// <summary>
		/// Users on a Basic subscription only get an upgrade prompt and nothing is changed.
		/// Otherwise, after CheckCanCreateLink, the current link data fills the modify dialog. A
		/// confirmed dialog calls ModifyEncryptedLink inside DoTaskAsync, and a false result shows
		/// a failure dialog. Null link data ends the method without a dialog.
		/// </summary>
		public async Task ModifyShare(string fileRelPath, IRuntimeId shareId, IRuntimeId tresorId)
		{
			if (CurrentUser.Global.CloudInfo.GetSubscription() == SubscriptionType.Basic)
			{
				bool payResp = await
					MessageBoxShows.ShowUpgradeToProDialog(global::WinGuiV4.Properties.Resources.ELC_ModifyWithBasic, "", global::WinGuiV4.Properties.Resources.MessageBox_Upgrade,
										 global::WinGuiV4.Properties.Resources.MessageBox_Later);
				if (payResp)
				{
					CommonUtils.NavigateToUpgradeSite(CurrentUser.Global, UpgradeMetricsType.UpgradeMetrics_ModifyEncryptedLink);
				}
				return;
			}
			if (! await CheckCanCreateLink())
			{
				return;
			}
			var modVm = new ModifyEncryptedLinkViewModel(Smart.Format(global::WinGuiV4.Properties.Resources.ELC_ModifyInternalHeader, Path.GetFileName(fileRelPath)));

			var wnd = new ModifyEncryptedLinkWindow
			{
				DataContext = modVm,
				HostWindow = App.Current.MainWindow as IDialogHostWindow
			};
			// Gives the view model a way to make the window refresh itself.
			modVm.ForceUpdate = wnd.ForceUpdate;

			var linkData = (await getTresor(tresorId).GetEncryptedLink(shareId)).ReadLockAction(rl => rl.Data);

			if (linkData != null)
			{
				// Remaining downloads are the limit minus the count, but at least 1; for example,
				// limit 10 and count 4 give 6, and count 10 gives 1.
				modVm.SetDownloadExpire((ulong)Math.Max(1, linkData.UsageLimit - linkData.UsageCount), linkData.ExpirationDate);

				// The expiration cap counts from creation, not from now. For example, a 30-day
				// maximum on a link created 12.5 days ago gives 17.5, truncated to 17.
				modVm.ExpireDaysLimit = (int) (CurrentUser.Global.CloudInfo.MaximumLiveLinkExpirationTime.TotalDays - (DateTime.Now.ToUniversalTime() - linkData.CreationDate.ToUniversalTime()).TotalDays);
				// Whole days left until expiration, truncated toward zero; for example, 3.9 days
				// left shows as "3".
				modVm.ExpireDays = ((int) (linkData.ExpirationDate.ToUniversalTime() - DateTime.Now.ToUniversalTime()).TotalDays).ToString();

				modVm.HasExpirationDate = linkData.HasExpirationDate;
				var result = await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogQuestionAsync(wnd);

				if (!result.IsTrue())
				{
					return;
				}
				
				if (!await DoTaskAsync(() =>
				{
					// The new expiration is now in UTC plus the days chosen in the dialog, and the
					// download count is cast to uint.
					var ret = getTresor(tresorId).ModifyEncryptedLink(shareId, modVm.HasExpirationDate, DateTime.Now.ToUniversalTime() + TimeSpan.FromDays(modVm.GetExpireDays()), (uint)modVm.GetDownloadCount());
					if (ret.IsError)
					{
						App.Current.Global.Log(true, "Failed to modify share: " + ret.ErrorString, WinguiErrorCodes.FileShareError, LogSeverity.Error, ret);
						return false;
					}
					return true;
				}))
				{
					MessageBoxShows.ShowUnknownErrorDialog(global::WinGuiV4.Properties.Resources.ELC_ModifyFailed, global::WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, true);
				}
			}
		}

		/// <summary>
		/// Runs in the background through DoTaskAsync. It fetches the file at fileRelPath and
		/// checks with IsExistingShare whether it already has a share. A file error ends silently.
		/// An existing share id is passed to the id-based ModifyShare, posted to the GUI
		/// dispatcher.
		/// </summary>
		public async Task ModifyShare(string fileRelPath, IRuntimeId tresorId)
		{
			await DoTaskAsync(() =>
			{
				IFileTransactions file = null;
				IGarrimexError fileRet = WinZenlavoError.CreateUnknownError("unknown");
				getTresor(tresorId).UseCloudBrowserOperations(cbOp => fileRet = cbOp.GetFile(fileRelPath, out file));
				if (fileRet.IsError)
				{
					return;
				}
				bool isExist = true;
				IRuntimeId existingId;
				// The file handle is disposed as soon as the share check is done.
				using (file)
				{
					isExist = IsExistingShare(file, getTresor(tresorId), out existingId);
				}
				if (isExist)
				{
					// RunOnGui posts the call without waiting, so this method completes before the
					// modify dialog has finished.
					RunOnGui(() => ModifyShare(fileRelPath, existingId, tresorId));
				}
			});
		}

		/// <summary>
		/// Shows a tray balloon naming the file. Clicking it logs a metric and tries to open an
		/// email containing the URL, and copies the URL to the clipboard again if that fails.
		/// </summary>
		public void ShowBalloonTipForEncryptedLinkCopy(string name, string theCompleteShareUrl)
		{
			NotifyIconManager.Instance.ShowBalloonTip(Properties.Resources.ELC_Balloon_Header, (Smart.Format(Properties.Resources.LL_LiveLinkClipboardCopyNotification, name)), () =>
			                                                                                                                                {
				UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_SSEL_EmailBalloon, false);
				if (!CommonUtils.SendLinkInEmail(theCompleteShareUrl, name))
			                                                                                                                                	{
			                                                                                                                                		CommonUtils.ClipboardSetText(theCompleteShareUrl);
				}
			                                                                                                                                }, -1, false);
		}

		public override void BeforeStopEverything()
		{

		}

		/// <summary>
		/// BeginInvoke queues the action and returns at once; the ApplicationIdle default lets
		/// pending higher-priority GUI work run first.
		/// </summary>
		protected void RunOnGui(Action act, DispatcherPriority prio = DispatcherPriority.ApplicationIdle)
		{
			guiDispatcher?.BeginInvoke(act, prio);
		}

		/// <summary>
		/// Invoke blocks the calling thread until the action has run on the GUI thread.
		/// </summary>
		private void RunOnGuiBlock(Action act)
		{
			guiDispatcher?.Invoke(act);
		}

		public override void Refresh()
		{

		}

		/// <summary>
		/// Waits up to 5000 ms for the cached temporary model to be destroyed, then disposes it,
		/// ignoring any error. It disposes every upload progress provider and clears both
		/// dictionaries. CurrentUser is set to null, so methods that use it cannot run after this.
		/// </summary>
		public override void Dispose()
		{
			try
			{
				linksTresor?.DestroyAsync().Wait(5000);
				linksTresor?.SafeDispose();
			}
			catch
			{}
			linksTresor = null;
			CurrentUser = null;
			shellRequestRelPaths.Clear();
			foreach (var progressProvider in shellRequestUploads)
			{
				progressProvider.Value.SafeDispose();
			}
			shellRequestUploads.Clear();
		}
	}
}
