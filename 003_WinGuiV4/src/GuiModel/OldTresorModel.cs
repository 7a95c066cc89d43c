/*
 * Presents a legacy tresor, held as an ITresorTransactions object, through the same TresorModel
 * members the GUI uses for other tresors. Reads of name, type, URI and members go through the
 * wrapped object's state-record and read-lock actions, in both awaited and blocking forms.
 * Mounting, unmounting, leave and delete checks instead go through CurrentUser's tresor handler
 * and roaming profile, keyed by tresorId. Many features throw UnsupportedTresorException or
 * InvalidOperationException, and some return fixed defaults. Dispose releases the wrapped object
 * and clears CurrentUser, so it has to be the last call on an instance.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Threading;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.GuiModel
{
    public class OldTresorModel : TresorModel
    {
        /// <summary>
        /// Wrapped legacy tresor that every state, lock, refresh and migration call on this model
        /// goes through; Dispose releases it.
        /// </summary>
        protected ITresorTransactions innerOldTresor;
        /// <summary>
        /// Cache for getUniqueIdInner, null until that method first runs; GetUniqueId does not read
        /// or fill it.
        /// </summary>
        private string uniqueId;

        /// <summary>
        /// Stores the wrapped tresor and the runtime id; the id is the key later handed to the
        /// tresor handler, the roaming profile and the Id property.
        /// </summary>
        public OldTresorModel(ITresorTransactions tresor, UserSpecificObjects currentUser, IRuntimeId id)
            : base(currentUser)
        {
            this.innerOldTresor = tresor;
            this.tresorId = id;
        }

        internal override Task<string> GetMountPath()
        {
            throw new UnsupportedTresorException();
        }

        internal override string GetMountPathSlow()
        {
            throw new UnsupportedTresorException();
        }

        internal override bool IsNewTresor
        {
            get { return false; }
        }

        /// <summary>
        /// Wraps this one tresor in a single-entry id-to-path dictionary so it goes through the
        /// user-wide batch MountTresors call; the error object from that call is returned
        /// unchanged.
        /// </summary>
        internal override IGarrimexError Mount(IProgressProvider pp, string path)
        {
            IDictionary<IRuntimeId, string> lis = new Dictionary<IRuntimeId, string>();
            lis.Add(this.tresorId, path);
            return CurrentUser.TresorHandler.MountTresors(pp, lis);
        }

        internal override IGarrimexError SetIsPinnedTresor(bool isPinned)
        {
            throw new UnsupportedTresorException();
        }

        /// <summary>
        /// Like Mount, it uses the user-wide batch call, here with a one-element set holding only
        /// this tresor's id; alsoDeleteLocalFiles is passed through as given.
        /// </summary>
        internal override IGarrimexError Unmount(IProgressProvider pp, bool alsoDeleteLocalFiles)
        {
            SortedSet<IRuntimeId> lis = new SortedSet<IRuntimeId>();
            lis.Add(this.tresorId);
            return CurrentUser.TresorHandler.UnmountTresors(pp, lis, alsoDeleteLocalFiles);
        }

        public override Task<bool> IsRmsTresor
        {
            // Any nonzero RmsState counts as RMS: a state of 0 gives false, and every other value,
            // after the cast to uint, gives true.
            get { return this.innerOldTresor.StateRecordActionAsync(sr => ((uint)sr.Data.RmsState) != 0); }
        }

        public override Task<bool> IsSpecial
        {
            // Same rule as IsRmsTresor applied to TresorType: only a raw value of 0 means the
            // tresor is not special.
            get { return this.innerOldTresor.StateRecordActionAsync(sr => ((uint)sr.Data.TresorType) != 0); }
        }

        internal override IGarrimexError RefreshTresor()
        {
            // Refreshes under the user's global can-run provider rather than a caller-supplied
            // progress provider.
            return this.innerOldTresor.Refresh(CurrentUser.GlobalCanRunProvider);
        }

        internal override IGarrimexError RefreshRmsUserStates()
        {
            throw new UnsupportedTresorException();
        }

        internal override Task<IGarrimexError> ChangeUserPermission(string changingUserEmail, TresorPermissionType permissionType)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError InviteUser(
            string inviting, PermissionType permissionType, SecureString pairPassword, string shareMessage, bool sendRootDirContent)
        {
            throw new UnsupportedTresorException();
        }

        internal override async Task<string> GetUniqueId()
        {
            // Reads TresorURI from the state record on every call, so a change to the record shows
            // up on the next call.
            return await this.innerOldTresor.StateRecordActionAsync(sr => sr.Data.TresorURI);
        }

        /// <summary>
        /// Blocking variant that reads TresorURI once and keeps it in uniqueId; later calls return
        /// the cached string even if the record changes.
        /// </summary>
        internal string getUniqueIdInner()
        {
            if (this.uniqueId == null)
            {
                string uniqueId = this.innerOldTresor.StateRecordAction(sr => sr.Data.TresorURI);
                this.uniqueId = uniqueId;
                return uniqueId;
            }
            else
            {
                return this.uniqueId;
            }
        }

        internal override async Task<int> GetReadyUserListCount()
        {
            // The count arrives as uint; in an unchecked context a value above int.MaxValue
            // becomes negative after the cast on the next line.
            uint count = await this.innerOldTresor.ReadLockActionAsync(rl => rl.GetReadyUserListCount());
            return (int)count;
        }

        public override Task<bool> IsMounted
        {
            get { throw new UnsupportedTresorException(); }
        }

        public override bool IsMountedSlow
        {
            get { throw new UnsupportedTresorException(); }
        }

        public override Task<bool> WasMounted
        {
            get { throw new UnsupportedTresorException(); }
        }

        public override Task<string> DisplayNameD
        {
            // DisplayNameD and DisplayName both return the Name from the state record, the first
            // as a task and the second by blocking the calling thread.
            get { return this.innerOldTresor.StateRecordActionAsync(sr => sr.Data.Name); }
        }

        public override string DisplayName
        {
            get { return this.innerOldTresor.StateRecordAction(sr => sr.Data.Name); }
        }

        public override Task<bool> IsExcludedFromRecentsWall
        {
            // Schedules a thread-pool task that always yields false, so legacy tresors are never
            // excluded from the recents wall.
            get { return Task.Run(() => { return false; }); }
        }

        /// <summary>
        /// Delegates the decision to the roaming profile under its read lock, keyed by tresorId;
        /// nothing on the wrapped tresor is consulted.
        /// </summary>
        internal override async Task<bool> CanLeaveTresor()
        {
            bool sthDoesntLetYou =
                await
                    CurrentUser.RoamingProfile.ReadLockActionAsync(rl => rl.CanLeaveTresor(this.tresorId));
            return sthDoesntLetYou;
        }

        /// <summary>
        /// Same path as CanLeaveTresor but asks the roaming profile about deletion.
        /// </summary>
        internal override async Task<bool> CanDeleteTresor()
        {
            bool sthDoesntLetYou =
                await
                    CurrentUser.RoamingProfile.ReadLockActionAsync(rl => rl.CanDeleteTresor(this.tresorId));
            return sthDoesntLetYou;
        }

        internal override async Task<TresorPermissionType> GetMyPermission()
        {
            // The value from the wrapped tresor is cast to TresorPermissionType, so its numeric
            // value carries over into the GUI enum unchanged.
            return (TresorPermissionType)await this.innerOldTresor.ReadLockActionAsync(rl => rl.GetMyPermission());
        }

        internal override TresorPermissionType GetMyPermissionSlow()
        {
            return (TresorPermissionType)this.innerOldTresor.ReadLockAction(rl => rl.GetMyPermission());
        }

        internal override async Task<GuiMemberData> GetOwner()
        {
            var stuff = await this.innerOldTresor.ReadLockActionAsync(rl => rl.GetReadyUserList());
            // Takes the first ready member whose permission is Owner; if there is none,
            // FirstOrDefault yields a default pair and GuiMemberData receives a null value.
            return new GuiMemberData(stuff.FirstOrDefault(x => x.Value.CurrentPermission == PermissionType.Owner).Value);
        }

        /// <summary>
        /// Registers the callback under the wrapped tresor's write lock; the argument passed by the
        /// tresor is ignored and only the parameterless action runs, and the returned list holds
        /// that single connection.
        /// </summary>
        internal override async Task<List<IConnection>> OnReadyUserListChanged(Action tresorReadyUserListChanged)
        {
            List<IConnection> res = new List<IConnection>();
            res.Add(
                await
                    this.innerOldTresor.WriteLockActionAsync(
                        wl =>
                            wl.OnReadyUserListChanged(
                                ct => { tresorReadyUserListChanged(); })));
            return res;
        }

        internal override async Task<List<IConnection>> OnFullUserListChanged(Action tresorFullUserListChanged)
        {
            List<IConnection> res = new List<IConnection>();
            res.Add(
                await
                    this.innerOldTresor.WriteLockActionAsync(
                        wl =>
                            wl.OnReadyUserListChanged(
                                ct => { tresorFullUserListChanged(); })));
            return res;
        }

        internal override Task<int> GetPendingUserListCount()
        {
            // Schedules a thread-pool task that always returns 0, so legacy tresors always report
            // no pending members.
            return Task.Run(() => { return 0; });
        }

        internal override async Task<GuiMemberData> GetYourself()
        {
            // Matches the signed-in user's email against each ready member's UserEmail; with no
            // match the member data is built from a null value, as in GetOwner.
            var myemail = CurrentUser.UserHandler.GetEmail();
            var stuff = await this.innerOldTresor.ReadLockActionAsync(rl => rl.GetReadyUserList());
            return new GuiMemberData(stuff.FirstOrDefault(x => x.Value.UserEmail == myemail).Value);
        }

        internal override async Task<List<GuiMemberData>> GetFullUserList()
        {
            var stuff = await this.innerOldTresor.ReadLockActionAsync(rl => rl.GetReadyUserList());
            // A null ready-user list gives an empty member list here rather than an exception.
            if (stuff == null)
            {
                return new List<GuiMemberData>();
            }
            else
            {
                return stuff.Select(x => new GuiMemberData(x.Value)).ToList();
            }
        }

        public override IRuntimeId Id
        {
            get { return this.tresorId; }
        }

        /// <summary>
        /// Disposes the wrapped tresor first, then drops CurrentUser; members that go through
        /// CurrentUser, such as Mount, Unmount, RefreshTresor or CanLeaveTresor, cannot work after
        /// this call.
        /// </summary>
        public override void Dispose()
        {
            this.innerOldTresor.SafeDispose();
            this.CurrentUser = null;
        }

        internal override IActivityWallTransactions CreateActivityWall()
        {
            throw new UnsupportedTresorException();
        }

        internal override ICloudBrowser GetCloudBrowser()
        {
            throw new UnsupportedTresorException();
        }

        public override IGarrimexError RefreshCloudBrowser()
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError AliasTresor(string newName)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError RenameTresor(string newName)
        {
            throw new UnsupportedTresorException();
        }

        internal override Task<IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>>>
            GetEncryptedLinks()
        {
            throw new UnsupportedTresorException();
        }

        internal override Task<IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>>>
            GetLiveLinks()
        {
            throw new UnsupportedTresorException();
        }

        public override Task<IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>> GetEncryptedLink(
            IRuntimeId linkId)
        {
            throw new UnsupportedTresorException();
        }

        public override Task<IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>> GetLiveLink(IRuntimeId linkId)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError RemoveEncryptedLink(IRuntimeId linkId)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError ModifyEncryptedLink(
            IRuntimeId linkId, bool hasExpirationTime, DateTime expirationDate, uint downloadLimit)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError CreateEncryptedLink(
            IFileTransactions file, bool hasExpirationTime, DateTime expirationDate, uint downloadLimit,
            SecureString message, SecureString password, out IRuntimeId newLinkId, out bool existingShare)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError CanUploadAndCreateEncryptedLink(string fileFsPath)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError CanCreateEncryptedLink(IFileTransactions file, out bool isExisting,
            out IRuntimeId shareId)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError CreateLiveLink(IProgressProvider pp, string relPath,
            out bool isExist, out IRuntimeId createdLinkId,
            out IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> linkData)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError InitLiveLink(IProgressProvider pp, IRuntimeId linkId,
            bool hasExpirationDate,
            DateTime expirationDate,
            bool hasUsageLimit, uint usageLimit, SecureString password)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError ModifyLiveLink(IProgressProvider pp, IRuntimeId linkId, bool changePassword,
            SecureString newPassword,
            bool hasExpirationDate, DateTime expirationDate, bool hasUsageLimit, uint usageLimit)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError RemoveLiveLink(IProgressProvider pp, IRuntimeId linkId)
        {
            throw new UnsupportedTresorException();
        }

        internal override Task<Tuple<IRuntimeId, LinkState, ALiveLinkData>> GetTresorLiveLink()
        {
            throw new UnsupportedTresorException();
        }

        /// <summary>
        /// Returns the wrapped object itself, so callers share it with this model and lose it once
        /// Dispose has run.
        /// </summary>
        internal ITresorTransactions GetInnerTresor()
        {
            return this.innerOldTresor;
        }

        internal async Task<IStateRecord<TresorState, ATresorData>> GetTresorStateRecord()
        {
            // The lambda returns the state record as is, handing the caller the tresor's full
            // state and data record.
            return await this.innerOldTresor.StateRecordActionAsync(sr => sr);
        }

        internal IGarrimexError RefreshTresorCloudMetadata(IProgressProvider pp)
        {
            // A null progress provider falls back to the user's global can-run provider, so
            // callers may pass null when they have no progress UI.
            return this.innerOldTresor.RefreshTresorMetadata(pp ?? CurrentUser.GlobalCanRunProvider);
        }

        internal override async Task<List<GuiMemberData>> GetReadyUserList()
        {
            var stuff = await this.innerOldTresor.ReadLockActionAsync(rl => rl.GetReadyUserList());
            // Each entry of the ready-user dictionary becomes one GuiMemberData built from its
            // value; the keys are dropped.
            return stuff.Select(x => new GuiMemberData(x.Value)).ToList();
        }

        internal override Task<List<GuiMemberData>> GetPendingUserList()
        {
            throw new UnsupportedTresorException();
        }

        internal override Task<IGarrimexError> RemoveUser(string email)
        {
            throw new UnsupportedTresorException();
        }

        internal override Task<IGarrimexError> RemovePendingUser(string email)
        {
            throw new UnsupportedTresorException();
        }

        internal override Task<bool> CanRemoveUser(string userEmail)
        {
            throw new UnsupportedTresorException();
        }

        internal override Task<IControllerTransactions> GetControllerD()
        {
            throw new UnsupportedTresorException();
        }

        internal override IControllerTransactions GetControllerSlow()
        {
            throw new UnsupportedTresorException();
        }

        internal override Task<bool> CanChangeUserPermission(string email, TresorPermissionType permissionType)
        {
            throw new UnsupportedTresorException();
        }

        internal override IGarrimexError CanInvite(string NewUserEmail, PermissionType permissionType)
        {
            return WinZenlavoError.CreateUnknownError("nooo");
        }

        internal override async Task<bool> ShouldRefreshOsSpecificStuff()
        {
            // True when the tresor is in any one of the ContentReady, RMS_Denied or RMS_Pending
            // states; any other state gives false.
            var shouldrefresh =
                await
                    this.innerOldTresor.StateRecordActionAsync(
                        rl =>
                            rl.IsInState(TresorState.ContentReady) || rl.IsInState(TresorState.RMS_Denied)
                            || rl.IsInState(TresorState.RMS_Pending));
            return shouldrefresh;
        }

        internal override Task<string> GetInviterName()
        {
            // These invitation getters throw InvalidOperationException rather than
            // UnsupportedTresorException, so handlers for them need to catch that type as well.
            throw new InvalidOperationException("Unsupported operation for old tresors! (this is not an invitation 1)");
        }

        internal override Task<string> GetInviterEmail()
        {
            throw new InvalidOperationException("Unsupported operation for old tresors! (this is not an invitation 2)");
        }

        internal override Task<string> GetShareMessage()
        {
            throw new InvalidOperationException("Unsupported operation for old tresors! (this is not an invitation 3)");
        }

        internal override IGarrimexError InviteUsers(IDictionary<string, TresorPermissionType> emailpermissions,
            SecureString pairPassword, string shareMessage,
            bool sendRootDirContent, out IDictionary<string, TresorPermissionType> notinviteds)
        {
            // Both InviteUsers overloads throw before notinviteds is assigned, so no out value
            // ever reaches the caller.
            throw new InvalidOperationException("Multi-invite is not supported on old tresor.");
        }

        internal override IGarrimexError InviteUsers(IDictionary<string, Roles> emailpermissions,
            SecureString pairPassword,
            string shareMessage, bool sendRootDirContent, out IDictionary<string, TresorPermissionType> notinviteds)
        {
            throw new InvalidOperationException("Multi-invite is not supported on old tresor.");
        }

        internal IGarrimexError StartMigration()
        {
            // Starts migration of the wrapped tresor using the user's global can-run provider and
            // user handler; the error from that call is returned unchanged.
            return this.innerOldTresor.StartMigration(this.CurrentUser.GlobalCanRunProvider,
                this.CurrentUser.UserHandler);
        }

        internal override IGarrimexError SetSelectiveSync(IProgressProvider pp,
            IDictionary<string, KeyValuePair<bool, bool>> selectiveSyncConfig)
        {
            // Reports success without using pp or the configuration, so selective sync settings
            // are not stored for legacy tresors.
            return WinZenlavoError.CreateNoError();
        }

        internal override Task<IDictionary<string, KeyValuePair<bool, bool>>> GetSelectiveSyncConfig()
        {
            return null;
        }

        internal override IGarrimexError ResetSelectiveSync(IProgressProvider pp)
        {
            // Like SetSelectiveSync, it returns a no-error result without doing any work.
            return WinZenlavoError.CreateNoError();
        }

        /// <summary>
        /// BeforeStopEverything and Refresh do nothing here; refreshing a legacy tresor goes
        /// through RefreshTresor or RefreshTresorCloudMetadata instead.
        /// </summary>
        public override void BeforeStopEverything()
        {
        }

        public override void Refresh()
        {
        }

        internal override Task<bool> CanChangeOwner(string email)
        {
            return null;
        }

        internal override Task<IGarrimexError> ChangeOwner(IProgressProvider pp, string email)
        {
            throw new UnsupportedTresorException();
        }
    }
}
