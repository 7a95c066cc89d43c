/*
 * Declares the numbered enumerations for file kinds, permissions, search modes and Tresor states,
 * along with the interfaces that read a Tresor, write its extra data, run operations on it, query
 * a disk sentinel and drive a debugger. IConstTresor is the read-only view and ITresor2 adds one
 * setter to it. ITresor2Transactions ties the two together as an ITransactionBridge and also
 * exposes a Tresor2State record carrying ATresorData. Most operations return an IGarrimexError and
 * hand any further results back through out parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface.Enums {
    /// <summary>
    /// Values come from position: File is 0, Directory is 1, Tresor is set to 3 and NonExisting
    /// follows it as 4, so no member has the value 2. Reordering the members would change what any
    /// stored byte means.
    /// </summary>
    public enum FileType : byte {
        File,
        Directory,
        Tresor = 3,
        NonExisting,
    }

    /// <summary>
    /// Unknown is pinned to 128, and None restarts the count at 0, so Reader is 1, Editor 2,
    /// Manager 3 and Owner 4. Viewer shares the value 1 with Reader, so the two compare equal, and
    /// Enum.ToString on 1 may print either name. A comparison such as p &gt;= Editor is also true
    /// for Unknown.
    /// </summary>
    public enum PermissionType : byte {
        Unknown = 128,
        None = 0,
        Reader,
        Editor,
        Manager,
        Owner,
        // Names the GUI uses
        Viewer = Reader,
    }

    /// <summary>
    /// Values are by position: SpaceSeparatedSubstring is 0, Substring is 1 and Subsequence is 2.
    /// </summary>
    public enum SearchMode : byte {
        SpaceSeparatedSubstring,
        Substring,
        Subsequence,
    }

    /// <summary>
    /// Backed by uint. A blank line splits NotCreated through Removed (0 to 8) from the -ing
    /// members that follow (9 to 41). Inserting a member anywhere renumbers every member after it.
    /// </summary>
    public enum Tresor2State : uint {
        NotCreated,
        Unloaded,
        Loaded,
        Invited,
        InvitationRevoked,
        KickedOut,
        Deleted,
        Broken,
        Removed,

        /// <summary>
        /// Creating is 9 because it follows Removed (8). A check such as state &gt;=
        /// Tresor2State.Creating therefore selects every member from here down to FetchingChanges
        /// (41).
        /// </summary>
        Creating,
        Loading,
        Refreshing,
        Removing,
        Joining,
        Acknowledging,
        Rejecting,
        Leaving,
        Deleting,
        InvitingUsers,
        ChangingOwner,
        ChangingPermission,
        RemovingMember,
        CreatingInvitationLink,
        ModifyingInvitationLink,
        RemovingInvitationLink,
        RefreshingLinks,
        CreatingLink,
        ModifyingLink,
        RemovingLink,
        Renaming,
        Aliasing,
        SettingPinStatus,
        SettingRecentsWallExclusion,
        RefreshingRmsUserStates,
        Mounting,
        Unmounting,
        Relocating,
        RefreshingTresorInfo,
        CleaningGroupKeyFile,
        LoadingRootDirectory,
        SettingSelectiveSync,
        FetchingChanges,
    }
}

namespace DotNetApiInterface {
    /// <summary>
    /// Both checks return an IGarrimexError and pass their Boolean answer back through result. The
    /// sentinel also carries a DiskState record over ADiskSentinelData.
    /// </summary>
    public interface IConstDiskSentinel : ICoreObjectReference, IStateRecordedObject<DiskState, ADiskSentinelData> {
        IGarrimexError IsDiskNearlyFull(out Boolean result);
        IGarrimexError IsAssocDirDeleted(out Boolean result);
    }

    public partial interface IConstTresor : ICoreObjectReference {
        bool CanRenameTresor();
        SecureString GetAdditionalData(String key);
        /// <summary>
        /// Members and the three kinds of link are each exposed as an event-raising map from
        /// IRuntimeId to a state record. Members use TresorMembershipState and links use LinkState.
        /// IRuntimeId is also the type that CanRemoveMember, CanChangeOwner and the transaction
        /// methods take.
        /// </summary>
        IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<TresorMembershipState, AMemberData>> GetMembers();
        IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<LinkState, AInvitationLinkData>> GetInvitationLinks();
        IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<LinkState, AEncryptedLinkData>> GetEncryptedLinks();
        IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<LinkState, ALiveLinkData>> GetLiveLinks();
        /// <summary>
        /// These two checks answer through the returned IGarrimexError, whereas CanRenameTresor,
        /// CanLeaveTresor and CanDeleteTresor return a plain bool.
        /// </summary>
        IGarrimexError CanRemoveMember(IRuntimeId memberId);
        IGarrimexError CanChangeOwner(IRuntimeId memberId);
        IGarrimexError GetController(out IControllerTransactions controller);
        bool CanLeaveTresor();
        bool CanDeleteTresor();
        /// <summary>
        /// Maps a string key to a pair of Booleans. ITresor2Transactions.SetSelectiveSyncMap
        /// accepts a dictionary of exactly this shape.
        /// </summary>
        System.Collections.Generic.IDictionary<string, System.Collections.Generic.KeyValuePair<bool, bool>> GetSelectiveSyncMap();
    }

    /// <summary>
    /// The type parameter is named String, so inside this declaration String means the type
    /// argument. IDebugger closes it as OutputListener&lt;String&gt; with System.String.
    /// </summary>
    public delegate void OutputListener<String>(String output);

    /// <summary>
    /// Disposable as well as an ICoreObject. Call and HasExited return bool, and ResetExitStatus
    /// sits beside HasExited. OnProgressChanged registers a Double handler and returns an
    /// IConnection for it.
    /// </summary>
    public interface IDebugger : ICoreObject, IDisposable{
        void SetOutputListener(OutputListener<String> listener);
        void Attach(IAuthHandlerTransactions authHandler);
        bool Call(String line);
        bool HasExited();
        void ResetExitStatus();
        void StartGlobalPP();
        void StopGlobalPP();
        IConnection OnProgressChanged(TEventDelegate<Double> deleg);
        String[] CompleteCommand(String line);
    }

    /// <summary>
    /// Adds a single setter to the read-only view: SetAdditionalData, the write side of
    /// GetAdditionalData, using the same String key and SecureString value.
    /// </summary>
    public interface ITresor2 : IConstTresor, ICoreObjectReference {
        void SetAdditionalData(String key, SecureString data);
    }

    /// <summary>
    /// Bridges IConstTresor for reads with ITresor2 for writes, and records a Tresor2State
    /// alongside ATresorData. Most operations take an IProgressProvider first, while Save,
    /// CreateActivityWall, GetCloudBrowser and some CanInvite and CanChangeMemberPermission
    /// overloads do not.
    /// </summary>
    public interface ITresor2Transactions : ITransactionBridge<IConstTresor,ITresor2>, ICoreObject, IDisposable, IStateRecordedObject<Tresor2State,ATresorData>{
        IGarrimexError Save();
        IGarrimexError RenameTresor(IProgressProvider pp, String newName);
        IGarrimexError AliasTresor(IProgressProvider pp, String newAlias);
        /// <summary>
        /// CanInvite comes with and without an IProgressProvider, and also with and without a
        /// specific invitee email. CanChangeMemberPermission likewise has overloads with and
        /// without an IProgressProvider.
        /// </summary>
        IGarrimexError CanInvite(IProgressProvider pp, TresorPermissionType permission);
        IGarrimexError CanInvite(TresorPermissionType permission);
        IGarrimexError CanInvite(IProgressProvider pp, String invitedUserEmail, TresorPermissionType permission);
        IGarrimexError CanInvite(String invitedUserEmail, TresorPermissionType permission);
        IGarrimexError CanChangeMemberPermission(IProgressProvider pp, IRuntimeId memberId, TresorPermissionType toPermission);
        IGarrimexError CanChangeMemberPermission(IRuntimeId memberId, TresorPermissionType toPermission);
        /// <summary>
        /// Takes email-to-permission pairs as an IDictionary and hands back a concrete Dictionary
        /// of the same shape through noQuickInvite.
        /// </summary>
        IGarrimexError InviteUsers(IProgressProvider pp, System.Collections.Generic.IDictionary<String,TresorPermissionType> emailsToInvite, String message, out System.Collections.Generic.Dictionary<String,TresorPermissionType> noQuickInvite);
        IGarrimexError RemoveMember(IProgressProvider pp, IRuntimeId memberId);
        IGarrimexError ChangeOwner(IProgressProvider pp, IRuntimeId memberId);
        IGarrimexError ChangeMemberPermission(IProgressProvider pp, IRuntimeId memberId, TresorPermissionType toPermission);
        /// <summary>
        /// Each constraint maps a string to a pair of InvitationLinkConstraintType and
        /// TresorPermissionType. ModifyInvitationLink takes the same shape, and both address the
        /// link by IRuntimeId.
        /// </summary>
        IGarrimexError CreateInvitationLink(IProgressProvider pp, System.Collections.Generic.IDictionary<String,System.Collections.Generic.KeyValuePair<InvitationLinkConstraintType,TresorPermissionType>> constraints, String message, SecureString password, Int32 invitationLimit, DateTime expirationTime, out IRuntimeId runtimeId);
        IGarrimexError ModifyInvitationLink(IProgressProvider pp, IRuntimeId linkId, Int32 invitationLimit, DateTime expirationTime, System.Collections.Generic.IDictionary<String,System.Collections.Generic.KeyValuePair<InvitationLinkConstraintType,TresorPermissionType>> constraints);
        IGarrimexError RemoveInvitationLink(IProgressProvider pp, IRuntimeId linkId);
        IActivityWallTransactions CreateActivityWall();
        ICloudBrowser GetCloudBrowser();
        IGarrimexError RefreshCloudBrowser(IProgressProvider pp);
        IGarrimexError SetPinStatus(IProgressProvider pp, Boolean isPinned);
        IGarrimexError RefreshRmsUserStates(IProgressProvider pp);
        IGarrimexError SetSelectiveSyncMap(IProgressProvider pp, System.Collections.Generic.IDictionary<string, System.Collections.Generic.KeyValuePair<bool, bool>> selectiveSyncMap);
        IGarrimexError RemoveEncryptedLink(IProgressProvider pp, IRuntimeId linkId);
        IGarrimexError ModifyEncryptedLink(IProgressProvider pp, IRuntimeId linkId, Boolean hasExpirationTime, DateTime expirationDate, UInt32 downloadLimit);
        IGarrimexError CreateEncryptedLink(IProgressProvider pp, IFileTransactions file, Boolean hasExpirationTime, DateTime expirationDate, UInt32 downloadLimit, SecureString message, SecureString password, out IRuntimeId newLinkId, out Boolean existingShare);
        IGarrimexError CanUploadAndCreateEncryptedLink(IProgressProvider pp, String fileFsPath);
        IGarrimexError CanCreateEncryptedLink(IProgressProvider pp, IFileTransactions file, out Boolean isExistingShare, out IRuntimeId newLinkId);
        /// <summary>
        /// Reports alreadyExists, the link's IRuntimeId and a read-only shared owner of its
        /// LinkState record. InitLiveLink, ModifyLiveLink and RemoveLiveLink all take such an id.
        /// </summary>
        IGarrimexError CreateLiveLink(IProgressProvider pp, String relPath, out Boolean alreadyExists, out IRuntimeId createdLinkId, out IConstSharedOwner<IStateRecord<LinkState,ALiveLinkData>> linkData);
        IGarrimexError InitLiveLink(IProgressProvider pp, IRuntimeId linkId, Boolean hasExpirationDate, DateTime expirationDate, Boolean hasUsageLimit, UInt32 usageLimit, SecureString password);
        IGarrimexError ModifyLiveLink(IProgressProvider pp, IRuntimeId linkId, Boolean changePassword, SecureString newPassword, Boolean hasExpirationDate, DateTime expirationDate, Boolean hasUsageLimit, UInt32 usageLimit);
        IGarrimexError RemoveLiveLink(IProgressProvider pp, IRuntimeId linkId);
    }
}
