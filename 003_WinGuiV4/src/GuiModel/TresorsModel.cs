/*
 * Holds the tresor list's per-session state and binds every command on the tresors view model to a
 * handler. The constructor creates the shared collections first, then subscribes to the view
 * model's property changes and assigns the commands, so handlers never find a null collection.
 * Link handling follows one pattern: check the user's rights, show a dialog, call the tresor
 * object from CurrentUser.TresorHolder.TresorDict, then update the matching TresorViewModel.
 * Connecting a tresor either opens the connect dialog or, if a sync controller already exists,
 * reports the error and disconnects it. Mount hints are single-use paths keyed by tresor id.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Threading;

using DotNetApiInterface;
using DotNetApiInterface.Enums;

using SmartFormat;

using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;

#endregion

namespace WinGuiV4.GuiModel
{
    public partial class TresorsModel : DestroyableTaskGuard, ISelectedContentHost
    {
        /// <summary>
        /// Maps runtime ids to list entries. ShareModel_LiveLinkChanged reads it through the
        /// indexer, which throws KeyNotFoundException for an unknown id.
        /// </summary>
        private Dictionary<IRuntimeId, CommonTresorViewModel> mixedTresorDict;
        /// <summary>
        /// Pairs of tresor id and event connection. The constructor creates it empty.
        /// </summary>
        private List<Tuple<IRuntimeId, IConnection>> readyTresorUserListChange;

        /// <summary>
        /// Created inline, unlike the other collections, which the constructor creates.
        /// </summary>
        private List<IRuntimeId> shownAndHandledMigrationErrors = new List<IRuntimeId>();
        /// <summary>
        /// Event connections held by the model. The constructor creates it empty.
        /// </summary>
        private List<IConnection> mainEventConnections;

        #region ctors, props

        /// <summary>
        /// Passes false to the DestroyableTaskGuard base. All collections are created before the
        /// PropertyChanged subscription and the command assignments, because either can call back
        /// into this model.
        /// </summary>
        public TresorsModel(MainModel hostModel, UserSpecificObjects currentUser, TresorsViewModel tresorsVm)
            : base(false)
        {
            this.TresorsVM = tresorsVm;
            this.HostModel = hostModel;
            this.CurrentUser = currentUser;
            Friends = new Dictionary<string, AUserInfo>();
            blockCloudBrowserOpen = new List<IRuntimeId>();
            subscribedCloudBrowsers = new List<IRuntimeId>();
            removingTresors = new ConcurrentDictionary<IRuntimeId, bool>();
            readyTresorUserListChange = new List<Tuple<IRuntimeId, IConnection>>();
            MountHints = new Dictionary<IRuntimeId, string>();
            tresorCreateHints = new List<TresorCreateHint>();
            drmCreatedTresors = new Dictionary<string, TresorDrmStates>();
            drmCreatedTresorEvents = new Dictionary<string, List<IConnection>>();
            acceptedInvitationList = new Dictionary<string, bool>();
            mixedTresorDict = new Dictionary<IRuntimeId, CommonTresorViewModel>();
            mainEventConnections = new List<IConnection>();


            // Sends SelectedTresor and TresorNameFilter changes to their handlers.
            TresorsVM.PropertyChanged += tresorsVM_PropertyChanged;

            // TRESOR

            TresorsVM.RenameTresorCommand = new AsyncDelegateCommand(Tst_RenameTresorCommand);
            // The "as" cast yields null for any other parameter type; ConnectTresor then returns
            // false, because "null is TresorViewModel" is false.
            TresorsVM.ConnectTresorCommand = new DelegateCommand(x => ConnectTresor(x as CommonTresorViewModel));
            TresorsVM.NewTresor = new DelegateCommand(Tst_NewTresorCommand);
            // Handlers that return a Task use AsyncDelegateCommand; the others use
            // DelegateCommand.
            TresorsVM.GetLinkCommand = new AsyncDelegateCommand(Tse_ShareLinkAsync);            
            TresorsVM.EditLinkCommand = new DelegateCommand(Tse_EditLinkCommand);
            TresorsVM.RevokeLinkCommand = new DelegateCommand(Tse_RevokeLinkCommand);
            TresorsVM.OpenRelpathCommand = new AsyncDelegateCommand(OpenInWindowCommand);
            TresorsVM.DisconnectTresor = new AsyncDelegateCommand(Tse_DisconnectTresorCommand);
            TresorsVM.LeaveTresor = new AsyncDelegateCommand(Tse_LeaveTresorCommand);
            TresorsVM.RemoveTresor = new AsyncDelegateCommand(Tse_DeleteTresorCommand);
            TresorsVM.OpenTresorInExplorer = new AsyncDelegateCommand(Tse_OpenInExplorerCommand);
            TresorsVM.RemoveDrmProtectionCommand = new DelegateCommand(Tse_RemoveProtectionCommand);
            TresorsVM.DeleteSelectiveSyncCommand = new DelegateCommand(DeleteSelectiveSync);
            TresorsVM.SelectiveSyncCommand = new AsyncDelegateCommand(turnSelectiveSyncOnAsync);
            TresorsVM.CloudBrowserCommand = new AsyncDelegateCommand(CommandCloudBrowser);

            TresorsVM.DisconnectSyncCommand = new AsyncDelegateCommand(CommandDisconnectSync);
            TresorsVM.ConnectSyncCommand = new DelegateCommand(CommandSyncOn);
            TresorsVM.IsPinnedCommand = new DelegateCommand(CommandSetAlwaysOnline);
            TresorsVM.IsPinnedRemovedCommand = new DelegateCommand(CommandIsPinnedRemoved);
            TresorsVM.SyncNowCommand = new DelegateCommand(CommandSyncNow);

            TresorsVM.ActivityWallCommand = new DelegateCommand(CommandOpenActivityWallWindow);
            TresorsVM.LeaveBecauseOfFireOrDeleteTresor = new AsyncDelegateCommand(CommandLeaveBecauseOfFireOrDeleteTresor);

            TresorsVM.AcceptInvitationCommand = new DelegateCommand(CommandAcceptInvitation);
            TresorsVM.DeclineInvitationCommand = new DelegateCommand(CommandDeclineInvitation);
            TresorsVM.MoreInvitationInfoCommand = new DelegateCommand(CommandMoreInvitationInfo);

            // FILE
            TresorsVM.ShareTresorCommand = new DelegateCommand(CommandShareFile);
            // The three file-share commands bind to separate handlers: plain share, share with a
            // true flag, and get-link.
            TresorsVM.ShareTresorTrueCommand = new DelegateCommand(CommandShareFileTrue);
            TresorsVM.ShareTresorGetLinkCommand = new DelegateCommand(CommandShareFileGetLink);

            // Specifics tresor actions - for share window
            TresorsVM.CopyTresorPathLinkCommand = new DelegateCommand(CommandCopyTresorPathLink);

            // Search
            TresorsVM.FileSearchCommand = new DelegateCommand(CommandHandleSearch);

            //Scrolled to end - load more
            tresorsVm.ScrolledToEnd += TresorsVm_ScrolledToEnd;
        }

        /// <summary>The list's selection and search text. The list outlives the session: Clean lets it go, so only the next session's model follows it.</summary>
        private void tresorsVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Dispatch matches property names as plain strings. If the view model's property is
            // renamed, the handler stops being called and no error is raised.
            if (e.PropertyName == "SelectedTresor")
                Tst_SelectedTresorChanged();
            else if (e.PropertyName == "TresorNameFilter")
                IldSearchTextChanged();
        }

        /// <summary>
        /// Looks the tresor up by comparing the inner Id values rather than by dictionary key. If
        /// no entry matches, it returns without any toast.
        /// </summary>
        private async Task CopyTresorPathLink(IRuntimeId id)
        {
            // The ?. operators skip entries whose value or Id is null. With no match,
            // FirstOrDefault returns a default KeyValuePair whose Value is null.
            var exItem = CurrentUser.TresorHolder.TresorDict.FirstOrDefault(x => x.Value?.Id?.Id == id.Id).Value;
            
            if (exItem == null) return;

            // The link is built from the unique id, which is awaited first.
            var uniqueId = await exItem.GetUniqueId();
            var link = CommonUtils.CreateTresorPathLinkPreRelease(uniqueId, exItem.DisplayName);
            
            // An empty or null link means the link could not be built. The toast reports this and
            // nothing is written to the clipboard.
            if (string.IsNullOrEmpty(link))
            {
                ToastManager.Instance.ShowToastNotification(Properties.Resources.Toast_FailedToCopyTresorPath, MessageBoxIconTypes.Success);
                return;
            }
            
            Clipboard.SetText(link);
            // The display name is wrapped in single quotes before being inserted, e.g. My Docs
            // becomes 'My Docs'.
            ToastManager.Instance.ShowToastNotification(Smart.Format(Properties.Resources.Toast_TresorPathCopied, $"'{exItem.DisplayName}'"), MessageBoxIconTypes.Success);
        }

        /// <summary>
        /// Returns true only when RemoveLiveLink succeeds. Cancelling the confirmation, an error
        /// result and a thrown exception all return false. The order is: optional warning prefix,
        /// confirmation, metric, then the removal inside DoTaskAsync.
        /// </summary>
        private async Task<bool> revokeTresorLink(TresorViewModel tresorVm)
        {
            // The link id and name are read before any await, so the removal targets the link that
            // was shown when revoke began.
            var linkId = tresorVm.LinkId;
            var name2 = tresorVm.Name;

            var warningPos = "";
            // The other-user check runs only while the tresor is still in TresorDict; otherwise
            // the prefix stays empty. The creator is shown as first and last name when a first
            // name exists, e.g. "Ann Lee", and as the email otherwise.
            if (CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorVm.Id))
            {
                RevokeFailReason warningResult = await ShareModel.CanRevokeLiveLinkWithWarningWindow(CurrentUser.TresorHolder.TresorDict[tresorVm.Id],
                                                                                                     (!string.IsNullOrEmpty(tresorVm.LinkCreatorFirstName) ? tresorVm.LinkCreatorFirstName + " " + tresorVm.LinkCreatorLastName : tresorVm.LinkCreatorEmail),
                                                                                                     tresorVm.LinkCreatorEmail,
                                                                                                     this.CurrentUser);
                // Only OtherUserWarning adds the prefix. Any other result still goes on to the
                // confirmation. The trailing space separates the prefix from the confirmation
                // text.
                if (warningResult == RevokeFailReason.OtherUserWarning)
                {
                    warningPos = Smart.Format(Properties.Resources.LL_RevokeWarningForOtherUsers, (!string.IsNullOrEmpty(tresorVm.LinkCreatorFirstName) ? tresorVm.LinkCreatorFirstName + " " + tresorVm.LinkCreatorLastName : tresorVm.LinkCreatorEmail), tresorVm.LinkCreatorEmail) + " ";
                }
            }

            // Path.GetFileName keeps only the last path segment of the name, e.g. "a\b" becomes
            // "b".
            bool result = await MessageBoxShows.ShowSomeQuestionDialogAsync(Properties.Resources.LL_Revoke_Header,
                                                                            Properties.Resources.ELC_Link_Revoke,
                                                                            Properties.Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, warningPos + Smart.Format(Properties.Resources.ELC_RevokeConfirmForEL, Path.GetFileName(name2)));
            // A declined confirmation returns before the revoke metric is logged.
            if (!result) return false;
            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Revoke_Sure, LinkMetricType.tresor);
            // The lambda's bool becomes the method's result.
            return await this.DoTaskAsync(() =>
            {
                try
                {
                    // The indexer throws if the tresor left TresorDict during the dialogs. The
                    // generic catch below handles that with the error dialog.
                    IGarrimexError resC = CurrentUser.TresorHolder.TresorDict[tresorVm.Id].RemoveLiveLink(this.GlobalCanRunProvider, linkId);
                    if (resC.IsError)
                    {
                        CurrentUser.Global.Log(true, "Failed to revoke share!", WinguiErrorCodes.FileShareError, LogSeverity.Error, resC);
                    }
                    else
                    {
                        ToastManager.Instance.ShowToastNotification(Properties.Resources.Toast_LinkRevoke, MessageBoxIconTypes.Success);
                    }
                    if (!resC.IsError)
                    {
                        // On success the list entry's link fields are cleared, so the row no
                        // longer shows a link.
                        tresorVm.NullOutLinkInfo();
                        return true;
                    }
                    // The failure dialog goes through RunOnGuiBlock. A network error code gets its
                    // own message; every other code gets the generic revoke failure text.
                    RunOnGuiBlock(() =>
                    {
                        if (resC.ErrorString.ToGarrimexErrorCode() != GarrimexErrorCode.Garrimex_Error_Network_Error)
                        {
                            MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.ELC_FailedToRevoke, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                        }
                        else if (resC.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.Garrimex_Error_Network_Error)
                        {
                            MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.ELC_FailedToRevokeNetwork, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                        }
                        else MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.ELC_FailedToRevoke, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                    });

                    // not revoked!
                    return false;
                }
                catch (IGarrimexError resE)
                {
                    // IGarrimexError is caught as an exception type. It is listed before Exception
                    // so core errors are also passed to LogACoreError.
                    CurrentUser.Global.Log(true, "Garrimex error is thrown when revoking file! ErrorCode: " + resE.ErrorString, WinguiErrorCodes.FileShareError, LogSeverity.Error, resE);
                    CurrentUser.Global.LogACoreError(resE);
                    // The error dialog is queued at ApplicationIdle priority.
                    RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.ELC_FailedToRevoke, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error), DispatcherPriority.ApplicationIdle);
                }
			    catch(Exception ex)
			    {
                    CurrentUser.Global.Log(true, "Exception is thrown when revoking file!", ex, WinguiErrorCodes.FileShareError, LogSeverity.Error);
                    RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.ELC_FailedToRevoke, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error), DispatcherPriority.ApplicationIdle);
			    }
                // Both catch paths reach this return, so any exception reports "not revoked".
                return false;
            }, null);
        }

        /// <summary>
        /// Edits a live link. It checks edit rights, reads the current link data, opens the
        /// ShareWindow modally in EditLiveLink state, and afterwards destroys the share model and
        /// refreshes the entry's link info.
        /// </summary>
        private async Task editTresorLink(TresorViewModel tresorVm)
        {
            var linkId = tresorVm.LinkId;
            var name = tresorVm.Name;
            var isRms = tresorVm.IsRmsEnabled;
            var userEmail = CurrentUser.UserHandler.GetEmail();
            // A tresor without a link returns before any dialog; the values above are already
            // captured by then.
            if (!tresorVm.HasLink) return;
            EditFailReason result = await ShareModel.CanEditLiveLinkWithWarningWindow(CurrentUser.TresorHolder.TresorDict[tresorVm.Id],
                                                                                       tresorVm.LinkCreatorFirstName + " " + tresorVm.LinkCreatorLastName,
                                                                                       tresorVm.LinkCreatorEmail,
                                                                                       CurrentUser);

            // Only NoReason goes on to open the editor. UserCancelled returns silently.
            // Permission, Subscription and Policy each show their own message, and any other value
            // shows an error dialog with an empty title.
            switch (result)
            {
                case EditFailReason.NoReason:
                    break;
                case EditFailReason.Permission:
                    MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.LL_NoPerrmissionToEdit,
                                                           Properties.Resources.MessageBox_OK,
                                                           MessageBoxIconTypes.Error, false);
                    return;
                case EditFailReason.Subscription:
                    MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.LL_EditLinkPlanForbidden,
                                                           Properties.Resources.MessageBox_OK,
                                                           MessageBoxIconTypes.Error, false);
                    return;
                case EditFailReason.Policy:
                    MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.LL_DisabledByPolicy,
                                                           Properties.Resources.MessageBox_OK,
                                                           MessageBoxIconTypes.Error, false);
                    return;
                case EditFailReason.UserCancelled:
                    return;
                default:
                    MessageBoxShows.ShowUnknownErrorDialog("",
                                                           Properties.Resources.MessageBox_OK,
                                                           MessageBoxIconTypes.Error, false);
                    return;
            }
            ShareModel shareModel;
            ALiveLinkData lld;
            // The link handle is disposed when the block ends. The data is copied out under its
            // read lock first, so lld stays usable afterwards.
            using (var res = await CurrentUser.TresorHolder.TresorDict[tresorVm.Id].GetLiveLink(linkId))
            {
                lld = await res.ReadLockActionAsync(rl => rl.Data);
            }

            shareModel = new ShareModel(CurrentUser, tresorVm.Id, this.HostModel.EncryptedLinkManager, name, isRms, userEmail, true, true, tresorVm.Name, tresorVm.LinkId, lld);

            ShareWindow window = new ShareWindow
            {
                HostWindow = Application.Current.MainWindow as IDialogHostWindow,
                DataContext = shareModel.ShareVM
            };
            // The share view model's dispatcher is the window's, so its updates run on that
            // window's thread.
            shareModel.ShareVM.Dispatcher = new WpfEventDispatcher(window.Dispatcher);
            // The edit view starts from the existing link: RelPath is empty and PreparedLinkUrl
            // holds the current link URL.
            shareModel.ShareVM.CreateLiveLinksVM.RelPath = "";
            shareModel.ShareVM.CreateLiveLinksVM.PreparedLinkUrl = tresorVm.LinkUrl;
            shareModel.ShareVM.CurrentShareState = ShareState.EditLiveLink;
            // Subscribed before the dialog opens so edits update the list entry while it is open.
            // It is unsubscribed after the window closes and before DestroyAsync, so the destroyed
            // share model stops calling this handler.
            shareModel.LiveLinkChanged += ShareModel_LiveLinkChanged;

            await (Application.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(window);
            shareModel.LiveLinkChanged -= ShareModel_LiveLinkChanged;
            await shareModel.DestroyAsync();
            // Reloads the link info once more after the dialog, so the row reflects the final
            // state.
            await UpdateTresorLinkInfo(tresorVm);
        }

        /// <summary>
        /// Called with the outcome of a share model's link change. An id missing from
        /// mixedTresorDict throws. An entry that is not a TresorViewModel is ignored. A null link
        /// id or null data clears the link; otherwise the new state and data are loaded.
        /// </summary>
        private void ShareModel_LiveLinkChanged(IRuntimeId tresorId, IRuntimeId linkId, LinkState state, ALiveLinkData linkData)
        {
            TresorViewModel tresorVm = mixedTresorDict[tresorId] as TresorViewModel;
            if (tresorVm == null) return;
            if (linkId == null || linkData == null) { tresorVm.NullOutLinkInfo(); return; }
            tresorVm.LoadLinkInfo(state, linkData, linkId);
        }

        /// <summary>
        /// Every path shown returns false, including the one that opens the connect dialog. The
        /// order is: policy check, DRM metric, then either reject and disconnect an existing
        /// controller, or open the connect dialog.
        /// </summary>
        public async Task<bool> ConnectTresor(CommonTresorViewModel ctvm)
        {
            if (!(ctvm is TresorViewModel)) return false;
            var tvm = ctvm as TresorViewModel;
            if (!checkIfCanSyncPolicy(false)) return false;
            if (tvm.IsRmsEnabled || tvm.IsRmsEnabledButBroken)
            {
                // The DRM metric is logged before the controller check, so it is recorded even
                // when connecting then fails.
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_DRM_TresorSyncOn, false);
            }
            if (HostModel.SyncModel.TresorControllers.ContainsKey(tvm.Id))
            {
                MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.Tresor_SyncOnFailed, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, Properties.Resources.Tresor_SyncOnFailedDescription);
                // TurningSyncOnOff is set inside the long-running work and reset in both of the
                // other callbacks, so the entry leaves the busy state however the disconnect ends.
                await AsyncExtension.CallALongRunningProcess(() =>
                {
                    tvm.TurningSyncOnOff = true;
                    DisconnectTresorLong(tvm.Id, false);
                },
                () => { tvm.TurningSyncOnOff = false; },
                () => { tvm.TurningSyncOnOff = false; });
                return false;
            }
            // Passes IsMountedPath and false to the connect dialog.
            await ConnectTresorWithNewTresorDialog(tvm, IsMountedPath, false);
            return false;
        }

        /// <summary>
        /// The constructor sets these three properties before it uses them.
        /// </summary>
        public TresorsViewModel TresorsVM { get; set; }
        public MainModel HostModel { get; set; }
        public UserSpecificObjects CurrentUser { get; set; }

        #endregion

        #region hint mount, connect, disconnect

        /// <summary>
        /// The first hint for an id wins; later calls are ignored until askMountHint consumes it.
        /// The stored path is normalized through CommonUtils.FixPath.
        /// </summary>
        private void createMountHint(IRuntimeId tresorId, string tresorPath)
        {
            if (!MountHints.ContainsKey(tresorId))
            {
                MountHints.Add(tresorId, CommonUtils.FixPath(tresorPath));
            }
        }

        /// <summary>
        /// Single-use read: it returns and removes the hint. For example, createMountHint(id, "X")
        /// followed by askMountHint(id) returns the fixed "X"; a second askMountHint(id) returns
        /// null.
        /// </summary>
        private string askMountHint(IRuntimeId tresorId)
        {
            string path = null;
            if (MountHints.ContainsKey(tresorId))
            {
                path = MountHints[tresorId];
                MountHints.Remove(tresorId);
            }
            return path;
        }

        /// <summary>
        /// Keyed by tresor runtime id. The constructor creates it empty.
        /// </summary>
        private Dictionary<IRuntimeId, string> MountHints { get; set; }

        /// <summary>
        /// For those TresorIds that open of cloud browser is blocked. It is needed because when you create a tresor,
        /// it seems that SyncController will go online before share of file model, so it has a big chance to open share of file model
        /// window.
        /// </summary>
        private List<IRuntimeId> blockCloudBrowserOpen { get; set; }

        #region members about tresor creation for live tresors
        //AT TOP, PRIVATE !!!
        private List<TresorCreateHint> tresorCreateHints { get; set; }

        #endregion

        /// <summary>
        /// Keyed by string. The constructor creates it empty.
        /// </summary>
        internal Dictionary<string, AUserInfo> Friends { get; set; }
        /// <summary>
        /// The DRM state dictionaries are keyed by string rather than by IRuntimeId.
        /// </summary>
        private Dictionary<string, TresorDrmStates> drmCreatedTresors { get; set; }
        private Dictionary<string, List<IConnection>> drmCreatedTresorEvents { get; set; }
        private Dictionary<string, bool> acceptedInvitationList { get; set; }

        private bool workingOne = false;
        private bool retry = false;
        private List<IRuntimeId> subscribedCloudBrowsers;
        private object lockRemove = new object();
        /// <summary>
        /// A ConcurrentDictionary, so it needs no outside lock for single add, read or remove
        /// calls. It is separate from the lockRemove object above.
        /// </summary>
        private ConcurrentDictionary<IRuntimeId, bool> removingTresors;
        private object syncPolicyLock = new object();
        private bool executingZenlavoPathCommand = false;
        /// <summary>
        /// Null until a tresor is chosen for the path command.
        /// </summary>
        private IRuntimeId tresorIdToExecuteZenlavoPathOn = null;
        bool ran = false;
        bool showingBusiness = false;
        bool isShareOpen = false;

        /// <summary>
        /// Tresor ID can be passed as parameter
        /// </summary>
        public event Action<IRuntimeId> NewInvitation;

        #endregion
    }
}
