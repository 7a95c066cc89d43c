using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// A tresor of the current format, over the core's ITresorTransactions: what OldTresorModel does over them,
    /// and what the old format could not do (mount state, pinning, renaming, links, sync controller, invitation data, selective sync).
    /// </summary>
    public partial class NewTresorModel : OldTresorModel
    {
        public NewTresorModel(ITresorTransactions tresor, UserSpecificObjects currentUser, IRuntimeId id)
            : base(tresor, currentUser, id)
        {
        }

        private IProgressProvider progress
        {
            get { return CurrentUser.GlobalCanRunProvider; }
        }

        internal override bool IsNewTresor
        {
            get { return true; }
        }

        /// <summary>The tresor's id in the cloud (its container id).</summary>
        internal override Task<string> GetUniqueId()
        {
            return innerOldTresor.StateRecordActionAsync(sr => sr.Data.ContainerID);
        }

        #region mount, pin, rename

        internal override Task<string> GetMountPath()
        {
            return innerOldTresor.StateRecordActionAsync(sr => sr.Data.MountPath);
        }

        internal override string GetMountPathSlow()
        {
            return innerOldTresor.StateRecordAction(sr => sr.Data.MountPath);
        }

        public override Task<bool> IsMounted
        {
            get { return innerOldTresor.StateRecordActionAsync(sr => sr.Data.IsMounted); }
        }

        public override bool IsMountedSlow
        {
            get { return innerOldTresor.StateRecordAction(sr => sr.Data.IsMounted); }
        }

        public override Task<bool> WasMounted
        {
            get { return innerOldTresor.StateRecordActionAsync(sr => sr.Data.WasMounted); }
        }

        public override Task<string> DisplayNameD
        {
            get { return innerOldTresor.StateRecordActionAsync(sr => sr.Data.DisplayName); }
        }

        public override string DisplayName
        {
            get { return innerOldTresor.StateRecordAction(sr => sr.Data.DisplayName); }
        }

        internal override IGarrimexError SetIsPinnedTresor(bool isPinned)
        {
            return innerOldTresor.SetPinStatus(progress, isPinned);
        }

        internal override IGarrimexError AliasTresor(string newName)
        {
            return innerOldTresor.AliasTresor(progress, newName);
        }

        internal override IGarrimexError RenameTresor(string newName)
        {
            return innerOldTresor.RenameTresor(progress, newName);
        }

        internal override IGarrimexError RefreshRmsUserStates()
        {
            return innerOldTresor.RefreshRmsUserStates(progress);
        }

        #endregion

        #region sync controller, cloud browser, activity wall

        internal override Task<IControllerTransactions> GetControllerD()
        {
            return Task.Run(() => GetControllerSlow());
        }

        internal override IControllerTransactions GetControllerSlow()
        {
            return innerOldTresor.ReadLockAction(rl =>
            {
                IControllerTransactions controller;
                var error = rl.GetController(out controller);
                if (error != null && error.IsError)
                    throw error;
                return controller;
            });
        }

        internal override IActivityWallTransactions CreateActivityWall()
        {
            return innerOldTresor.CreateActivityWall();
        }

        internal override ICloudBrowser GetCloudBrowser()
        {
            return innerOldTresor.GetCloudBrowser();
        }

        public override IGarrimexError RefreshCloudBrowser()
        {
            return innerOldTresor.RefreshCloudBrowser(progress);
        }

        #endregion

        #region links

        internal override Task<IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>>> GetEncryptedLinks()
        {
            return innerOldTresor.ReadLockActionAsync(rl => rl.GetEncryptedLinks().Items);
        }

        internal override Task<IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>>> GetLiveLinks()
        {
            return innerOldTresor.ReadLockActionAsync(rl => rl.GetLiveLinks().Items);
        }

        public override async Task<IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>> GetEncryptedLink(IRuntimeId linkId)
        {
            var links = await GetEncryptedLinks();
            return links.FirstOrDefault(x => x.Key.Id == linkId.Id).Value;
        }

        public override async Task<IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>> GetLiveLink(IRuntimeId linkId)
        {
            var links = await GetLiveLinks();
            return links.FirstOrDefault(x => x.Key.Id == linkId.Id).Value;
        }

        internal override IGarrimexError RemoveEncryptedLink(IRuntimeId linkId)
        {
            return innerOldTresor.RemoveEncryptedLink(progress, linkId);
        }

        internal override IGarrimexError ModifyEncryptedLink(IRuntimeId linkId, bool hasExpirationTime, DateTime expirationDate, uint downloadLimit)
        {
            return innerOldTresor.ModifyEncryptedLink(progress, linkId, hasExpirationTime, expirationDate, downloadLimit);
        }

        internal override IGarrimexError CreateEncryptedLink(IFileTransactions file, bool hasExpirationTime, DateTime expirationDate, uint downloadLimit,
            SecureString message, SecureString password, out IRuntimeId newLinkId, out bool existingShare)
        {
            return innerOldTresor.CreateEncryptedLink(progress, file, hasExpirationTime, expirationDate, downloadLimit, message, password, out newLinkId, out existingShare);
        }

        internal override IGarrimexError CanUploadAndCreateEncryptedLink(string fileFsPath)
        {
            return innerOldTresor.CanUploadAndCreateEncryptedLink(progress, fileFsPath);
        }

        internal override IGarrimexError CanCreateEncryptedLink(IFileTransactions file, out bool isExisting, out IRuntimeId shareId)
        {
            return innerOldTresor.CanCreateEncryptedLink(progress, file, out isExisting, out shareId);
        }

        internal override IGarrimexError CreateLiveLink(IProgressProvider pp, string relPath, out bool isExist, out IRuntimeId createdLinkId,
            out IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> linkData)
        {
            return innerOldTresor.CreateLiveLink(pp ?? progress, relPath, out isExist, out createdLinkId, out linkData);
        }

        internal override IGarrimexError InitLiveLink(IProgressProvider pp, IRuntimeId linkId, bool hasExpirationDate, DateTime expirationDate,
            bool hasUsageLimit, uint usageLimit, SecureString password)
        {
            return innerOldTresor.InitLiveLink(pp ?? progress, linkId, hasExpirationDate, expirationDate, hasUsageLimit, usageLimit, password);
        }

        internal override IGarrimexError ModifyLiveLink(IProgressProvider pp, IRuntimeId linkId, bool changePassword, SecureString newPassword,
            bool hasExpirationDate, DateTime expirationDate, bool hasUsageLimit, uint usageLimit)
        {
            return innerOldTresor.ModifyLiveLink(pp ?? progress, linkId, changePassword, newPassword, hasExpirationDate, expirationDate, hasUsageLimit, usageLimit);
        }

        internal override IGarrimexError RemoveLiveLink(IProgressProvider pp, IRuntimeId linkId)
        {
            return innerOldTresor.RemoveLiveLink(pp ?? progress, linkId);
        }

        /// <summary>The link of the whole tresor (the live link of its root), if it has one.</summary>
        internal override async Task<Tuple<IRuntimeId, LinkState, ALiveLinkData>> GetTresorLiveLink()
        {
            var links = await GetLiveLinks();
            foreach (var link in links)
            {
                var found = await link.Value.ReadLockActionAsync(rl =>
                    string.IsNullOrEmpty(rl.Data.RelPath) ? Tuple.Create(link.Key, rl.GetState(), rl.Data) : null);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The tresor link, read when the tresor is loaded (link id, state, data).</summary>
        internal Task<Tuple<IRuntimeId, LinkState, ALiveLinkData>> LoadHasLink()
        {
            return GetTresorLiveLink();
        }

        #endregion

        #region invitation data, selective sync

        internal override Task<string> GetInviterName()
        {
            return innerOldTresor.StateRecordActionAsync(sr => ((sr.Data.InviterFirstName ?? "") + " " + (sr.Data.InviterLastName ?? "")).Trim());
        }

        internal override Task<string> GetInviterEmail()
        {
            return innerOldTresor.StateRecordActionAsync(sr => sr.Data.InviterEmail);
        }

        internal override Task<string> GetShareMessage()
        {
            return innerOldTresor.StateRecordActionAsync(sr => sr.Data.InvitationMessage);
        }

        internal override IGarrimexError SetSelectiveSync(IProgressProvider pp, IDictionary<string, KeyValuePair<bool, bool>> selectiveSyncConfig)
        {
            var ret = innerOldTresor.SetSelectiveSyncMap(pp ?? progress, selectiveSyncConfig);
            if (ret == null || !ret.IsError)
                SelectiveSyncConfig = selectiveSyncConfig;
            return ret;
        }

        internal override Task<IDictionary<string, KeyValuePair<bool, bool>>> GetSelectiveSyncConfig()
        {
            return innerOldTresor.ReadLockActionAsync(rl => rl.GetSelectiveSyncMap());
        }

        internal override IGarrimexError ResetSelectiveSync(IProgressProvider pp)
        {
            var ret = innerOldTresor.SetSelectiveSyncMap(pp ?? progress, new Dictionary<string, KeyValuePair<bool, bool>>());
            if (ret == null || !ret.IsError)
                SelectiveSyncConfig = null;
            return ret;
        }

        #endregion

        #region members

        /// <summary>All members, the pending ones too, with their membership state; names as the ready members carry them.</summary>
        internal override async Task<List<GuiMemberData>> GetFullUserList()
        {
            var members = await innerOldTresor.ReadLockActionAsync(rl =>
                rl.GetMembers().Items.Select(x => x.Value.ReadLockAction(sr => new GuiMemberData(sr.Data, sr.GetState()))).ToList());
            var ready = await GetReadyUserList();
            foreach (var member in members)
            {
                var readyOne = ready.FirstOrDefault(r => string.Equals(r.Email, member.Email, StringComparison.OrdinalIgnoreCase));
                if (readyOne == null)
                    continue;
                member.FirstName = readyOne.FirstName;
                member.LastName = readyOne.LastName;
                member.HasRmsCredentials = readyOne.HasRmsCredentials;
            }
            return members;
        }

        internal override async Task<List<GuiMemberData>> GetPendingUserList()
        {
            return (await GetFullUserList()).Where(m => m.State == TresorMembershipState.Pending || m.State == TresorMembershipState.PendingLink).ToList();
        }

        internal override async Task<int> GetPendingUserListCount()
        {
            return (await GetPendingUserList()).Count;
        }

        private async Task<IRuntimeId> memberIdOf(string email)
        {
            return await innerOldTresor.ReadLockActionAsync(rl => rl.GetMembers().Items
                .Where(x => x.Value.ReadLockAction(sr => string.Equals(sr.Data.Email, email, StringComparison.OrdinalIgnoreCase)))
                .Select(x => x.Key).FirstOrDefault());
        }

        private static IGarrimexError notAMember(string email)
        {
            return WinZenlavoError.CreateUnknownError("Not a member of the tresor: " + email);
        }

        internal override async Task<IGarrimexError> RemoveUser(string email)
        {
            var id = await memberIdOf(email);
            return id == null ? notAMember(email) : await Task.Run(() => innerOldTresor.RemoveMember(progress, id));
        }

        internal override Task<IGarrimexError> RemovePendingUser(string email)
        {
            return RemoveUser(email);
        }

        internal override async Task<bool> CanRemoveUser(string userEmail)
        {
            var id = await memberIdOf(userEmail);
            return id != null && await innerOldTresor.ReadLockActionAsync(rl => !rl.CanRemoveMember(id).IsError);
        }

        internal override async Task<IGarrimexError> ChangeUserPermission(string changingUserEmail, TresorPermissionType permissionType)
        {
            var id = await memberIdOf(changingUserEmail);
            return id == null ? notAMember(changingUserEmail) : await Task.Run(() => innerOldTresor.ChangeMemberPermission(progress, id, permissionType));
        }

        internal override async Task<bool> CanChangeUserPermission(string email, TresorPermissionType permissionType)
        {
            var id = await memberIdOf(email);
            return id != null && !innerOldTresor.CanChangeMemberPermission(id, permissionType).IsError;
        }

        internal override async Task<bool> CanChangeOwner(string email)
        {
            var id = await memberIdOf(email);
            return id != null && await innerOldTresor.ReadLockActionAsync(rl => !rl.CanChangeOwner(id).IsError);
        }

        internal override async Task<IGarrimexError> ChangeOwner(IProgressProvider pp, string email)
        {
            var id = await memberIdOf(email);
            return id == null ? notAMember(email) : await Task.Run(() => innerOldTresor.ChangeOwner(pp ?? progress, id));
        }

        internal override IGarrimexError CanInvite(string NewUserEmail, PermissionType permissionType)
        {
            return innerOldTresor.CanInvite(NewUserEmail, (TresorPermissionType)permissionType);
        }

        internal override IGarrimexError InviteUser(string inviting, PermissionType permissionType, SecureString pairPassword, string shareMessage, bool sendRootDirContent)
        {
            IDictionary<string, TresorPermissionType> notInvited;
            return InviteUsers(new Dictionary<string, TresorPermissionType> { { inviting, (TresorPermissionType)permissionType } },
                pairPassword, shareMessage, sendRootDirContent, out notInvited);
        }

        internal override IGarrimexError InviteUsers(IDictionary<string, TresorPermissionType> emailpermissions, SecureString pairPassword, string shareMessage,
            bool sendRootDirContent, out IDictionary<string, TresorPermissionType> notinviteds)
        {
            Dictionary<string, TresorPermissionType> noQuickInvite;
            var ret = innerOldTresor.InviteUsers(progress, emailpermissions, shareMessage, out noQuickInvite);
            notinviteds = noQuickInvite;
            return ret;
        }

        #endregion

        #region invitation links

        /// <summary>A link that lets the ones who open it join the tresor with the given permissions.</summary>
        internal IGarrimexError CreateInvitationLink(IDictionary<string, TresorPermissionType> constraints, DateTime expirationTime, string message,
            SecureString password, out IRuntimeId linkId)
        {
            return innerOldTresor.CreateInvitationLink(progress, constraints, message, password, expirationTime, out linkId);
        }

        internal Task<IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AInvitationLinkData>>>> GetInvitationLinks()
        {
            return innerOldTresor.ReadLockActionAsync(rl => rl.GetInvitationLinks().Items);
        }

        internal async Task<IConstSharedOwner<IStateRecord<LinkState, AInvitationLinkData>>> GetInvitationLink(IRuntimeId linkId)
        {
            var links = await GetInvitationLinks();
            return links.FirstOrDefault(x => x.Key.Id == linkId.Id).Value;
        }

        internal IGarrimexError RemoveInvitationLink(IRuntimeId linkId)
        {
            return innerOldTresor.RemoveInvitationLink(progress, linkId);
        }

        internal bool IsRmsTresorSlow
        {
            get { return innerOldTresor.StateRecordAction(sr => sr.Data.RmsState != TresorDrmStates.NotDrm); }
        }

        #endregion
    }
}
