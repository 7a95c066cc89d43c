using System;
using System.Collections.Generic;
using System.Security;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// A tresor of the signed-in user as the GUI sees it; NewTresorModel (and the old-format OldTresorModel) hold it over the core's tresor transactions.
    /// </summary>
    public abstract class TresorModel : DestroyableTaskGuard
    {
        protected IRuntimeId tresorId;

        protected TresorModel(UserSpecificObjects currentUser)
            : base(false)
        {
            CurrentUser = currentUser;
        }

        public UserSpecificObjects CurrentUser { get; protected set; }

        /// <summary>
        /// A file of the tresor finished syncing (its path in the tresor). The core's sync stats count files and name none,
        /// so nothing raises it under the present core; the cloud browser's refresh comes from the folder watcher meanwhile.
        /// </summary>
        public event Action<string> FileSyncFinished;

        /// <summary>The selective sync set-up of the tresor (folder: sync on, apply to new subfolders); null when the whole tresor syncs.</summary>
        internal IDictionary<string, KeyValuePair<bool, bool>> SelectiveSyncConfig { get; set; }

        /// <summary>Whether only part of the tresor syncs.</summary>
        internal async Task<bool> IsSelectivelySynced()
        {
            var config = await GetSelectiveSyncConfig();
            return config != null && config.Count > 0;
        }

        internal abstract Task<string> GetMountPath();
        internal abstract string GetMountPathSlow();
        internal abstract bool IsNewTresor { get; }
        internal abstract IGarrimexError Mount(IProgressProvider pp, string path);
        internal abstract IGarrimexError SetIsPinnedTresor(bool isPinned);
        internal abstract IGarrimexError Unmount(IProgressProvider pp, bool alsoDeleteLocalFiles);
        public abstract Task<bool> IsRmsTresor { get; }
        public abstract Task<bool> IsSpecial { get; }
        internal abstract IGarrimexError RefreshTresor();
        internal abstract IGarrimexError RefreshRmsUserStates();
        internal abstract Task<IGarrimexError> ChangeUserPermission(string changingUserEmail, TresorPermissionType permissionType);
        internal abstract IGarrimexError InviteUser(string inviting, PermissionType permissionType, SecureString pairPassword, string shareMessage, bool sendRootDirContent);
        internal abstract Task<string> GetUniqueId();
        internal abstract Task<int> GetReadyUserListCount();
        public abstract Task<bool> IsMounted { get; }
        public abstract bool IsMountedSlow { get; }
        public abstract Task<bool> WasMounted { get; }
        public abstract Task<string> DisplayNameD { get; }
        public abstract string DisplayName { get; }
        public abstract Task<bool> IsExcludedFromRecentsWall { get; }
        internal abstract Task<bool> CanLeaveTresor();
        internal abstract Task<bool> CanDeleteTresor();
        internal abstract Task<TresorPermissionType> GetMyPermission();
        internal abstract TresorPermissionType GetMyPermissionSlow();
        internal abstract Task<GuiMemberData> GetOwner();
        internal abstract Task<List<IConnection>> OnReadyUserListChanged(Action tresorReadyUserListChanged);
        internal abstract Task<List<IConnection>> OnFullUserListChanged(Action tresorFullUserListChanged);
        internal abstract Task<int> GetPendingUserListCount();
        internal abstract Task<GuiMemberData> GetYourself();
        internal abstract Task<List<GuiMemberData>> GetFullUserList();
        public abstract IRuntimeId Id { get; }
        internal abstract IActivityWallTransactions CreateActivityWall();
        internal abstract ICloudBrowser GetCloudBrowser();
        public abstract IGarrimexError RefreshCloudBrowser();
        internal abstract IGarrimexError AliasTresor(string newName);
        internal abstract IGarrimexError RenameTresor(string newName);
        internal abstract Task<IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>>> GetEncryptedLinks();
        internal abstract Task<IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>>> GetLiveLinks();
        public abstract Task<IConstSharedOwner<IStateRecord<LinkState, AEncryptedLinkData>>> GetEncryptedLink(IRuntimeId linkId);
        public abstract Task<IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>> GetLiveLink(IRuntimeId linkId);
        internal abstract IGarrimexError RemoveEncryptedLink(IRuntimeId linkId);
        internal abstract IGarrimexError ModifyEncryptedLink(IRuntimeId linkId, bool hasExpirationTime, DateTime expirationDate, uint downloadLimit);
        internal abstract IGarrimexError CreateEncryptedLink(IFileTransactions file, bool hasExpirationTime, DateTime expirationDate, uint downloadLimit, SecureString message, SecureString password, out IRuntimeId newLinkId, out bool existingShare);
        internal abstract IGarrimexError CanUploadAndCreateEncryptedLink(string fileFsPath);
        internal abstract IGarrimexError CanCreateEncryptedLink(IFileTransactions file, out bool isExisting, out IRuntimeId shareId);
        internal abstract IGarrimexError CreateLiveLink(IProgressProvider pp, string relPath, out bool isExist, out IRuntimeId createdLinkId, out IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> linkData);
        internal abstract IGarrimexError InitLiveLink(IProgressProvider pp, IRuntimeId linkId, bool hasExpirationDate, DateTime expirationDate, bool hasUsageLimit, uint usageLimit, SecureString password);
        internal abstract IGarrimexError ModifyLiveLink(IProgressProvider pp, IRuntimeId linkId, bool changePassword, SecureString newPassword, bool hasExpirationDate, DateTime expirationDate, bool hasUsageLimit, uint usageLimit);
        internal abstract IGarrimexError RemoveLiveLink(IProgressProvider pp, IRuntimeId linkId);
        internal abstract Task<Tuple<IRuntimeId, LinkState, ALiveLinkData>> GetTresorLiveLink();
        internal abstract Task<List<GuiMemberData>> GetReadyUserList();
        internal abstract Task<List<GuiMemberData>> GetPendingUserList();
        internal abstract Task<IGarrimexError> RemoveUser(string email);
        internal abstract Task<IGarrimexError> RemovePendingUser(string email);
        internal abstract Task<bool> CanRemoveUser(string userEmail);
        internal abstract Task<IControllerTransactions> GetControllerD();
        internal abstract IControllerTransactions GetControllerSlow();
        internal abstract Task<bool> CanChangeUserPermission(string email, TresorPermissionType permissionType);
        internal abstract IGarrimexError CanInvite(string NewUserEmail, PermissionType permissionType);
        internal abstract Task<bool> ShouldRefreshOsSpecificStuff();
        internal abstract Task<string> GetInviterName();
        internal abstract Task<string> GetInviterEmail();
        internal abstract Task<string> GetShareMessage();
        internal abstract IGarrimexError InviteUsers(IDictionary<string, TresorPermissionType> emailpermissions, SecureString pairPassword, string shareMessage, bool sendRootDirContent, out IDictionary<string, TresorPermissionType> notinviteds);
        internal abstract IGarrimexError InviteUsers(IDictionary<string, Roles> emailpermissions, SecureString pairPassword, string shareMessage, bool sendRootDirContent, out IDictionary<string, TresorPermissionType> notinviteds);
        internal abstract IGarrimexError SetSelectiveSync(IProgressProvider pp, IDictionary<string, KeyValuePair<bool, bool>> selectiveSyncConfig);
        internal abstract Task<IDictionary<string, KeyValuePair<bool, bool>>> GetSelectiveSyncConfig();
        internal abstract IGarrimexError ResetSelectiveSync(IProgressProvider pp);
        internal abstract Task<bool> CanChangeOwner(string email);
        internal abstract Task<IGarrimexError> ChangeOwner(IProgressProvider pp, string email);
    }
}
