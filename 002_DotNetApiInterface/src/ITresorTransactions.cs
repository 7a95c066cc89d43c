using System;
using System.Collections.Generic;
using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// Wrapper around ApiTresorTransactions. On one hand it allows showing Tresor specific information and on the other it allows the
    /// initaiting of syncing, account management etc on the specified Tresor.
    public partial interface ITresorTransactions : ITransactionBridge<IConstTresor, ITresor>, IStateRecordedObject<TresorState, ATresorData>
    {
        /// Save the Tresor information to the persisted location
        IGarrimexError Save();

        /// Rename the Tresor
        /// @retval TE_OK Successfully renamed Tresor.
        /// @retval TE_INTERNAL_ERROR TresorHandler::tresors_lock() lock has failed.
        IGarrimexError RenameTresor(IProgressProvider pp, string newName);

        /// Alias the Tresor i.e. set secret name which you have permission to rename to that name.
        /// @retval TE_OK Successfully aliased Tresor.
        /// @retval TE_INTERNAL_ERROR TresorHandler::tresors_lock() lock has failed.
        IGarrimexError AliasTresor(IProgressProvider pp, string newAlias);

        /// Checks whether current user has permisson to invite other users.
        /// @note For internal use by Conduit only.
        /// @param[in] i_permission with which invite should take place.
        /// @retval TE_OK Invite allowed.
        /// @retval TE_TRESOR_NOT_EXISTS Tresor was not set before calling this API.
        /// @retval TE_INTERNAL_ERROR We're not able to fetch tresor data from data lock.
        /// @retval TE_PERMISSION_DENIED Current user has no access to invite members to Tresor.
        /// @retval TE_OTHER_PERMISSION_ERROR Given permission can't be used at all.
        IGarrimexError CanInvite(IProgressProvider pp, TresorPermissionType permission);
        /// <summary>
        /// Same check as the overload above, without a progress provider to report through or to
        /// cancel with.
        /// </summary>
        IGarrimexError CanInvite(TresorPermissionType permission);


        /// Checks whether current user has permisson to invite other users i.e. set secret name which you have permission to rename to that name.
        /// @param[in] i_permission with which invite should take place.
        /// @param[in] i_invitedUserEmail email address to whom we would send invitation.
        /// @retval TE_OK Invite allowed.
        /// @retval TE_TRESOR_NOT_EXISTS Tresor was not set before calling this API.
        /// @retval TE_INTERNAL_ERROR We're not able to fetch tresor data from data lock.
        /// @retval TE_PERMISSION_DENIED Current user has no access to invite members to Tresor.
        /// @retval TE_OTHER_PERMISSION_ERROR Given permission can't be used at all.
        IGarrimexError CanInvite(IProgressProvider pp, string invitedUserEmail, TresorPermissionType permission);
        /// <summary>
        /// Same as the email overload above, without a progress provider.
        /// </summary>
        IGarrimexError CanInvite(string invitedUserEmail, TresorPermissionType permission);

        /// Checks whether it's allowed to change member's permission.
        /// @param[in] i_memberId with whom we're going to negotiate permission change.
        /// @param[in] i_toPermission member's permission.
        /// @retval TE_OK Change of permission allowed.
        /// @retval TE_TRESOR_NOT_EXISTS Tresor was not set before calling this API or tresor tresorData lock failed.
        /// @retval TE_PERMISSION_DENIED Current user has no access to change permission of the member.
        /// @retval TE_USER_NOT_A_TRESOR_MEMEBER Given member is not a Tresor memeber.
        IGarrimexError CanChangeMemberPermission(IProgressProvider pp, IRuntimeId memberId, TresorPermissionType toPermission);
        /// <summary>
        /// Same permission-change check as above, without a progress provider.
        /// </summary>
        IGarrimexError CanChangeMemberPermission(IRuntimeId memberId, TresorPermissionType toPermission);

        /// Invite users to Tresor with given permissions
        /// @param[in] emailsToInvite Map of emails with permissions to invite.
        /// @note Always use invite_user() method in real application to obey ::TresorPermission "business logic".
        /// @retval TE_OK Everything's all right.
        /// @retval TE_NETWORK_TIMED_OUT, TE_NETWORK_DISCONNECTED, invalid message
        /// @retval TE_PERMISSION_DENIED Current user has no access to invite members to Tresor.
        /// @retval TE_OTHER_PERMISSION_ERROR Given permission can't be used at all.
        /// @retval TE_USERS_NOT_EXISTS
        /// @retval TE_INTERNAL_ERROR Owner/admin is among given invitees.
        /// @retval TE_USER_ALREADY_MEMBER
        IGarrimexError InviteUsers(IProgressProvider pp, IDictionary<string, TresorPermissionType> emailsToInvite, string message, out Dictionary<string, TresorPermissionType> noQuickInvite);

        /// Remove member from Tresor.
        /// @param[in] i_memberId Which member we're going to remove from Tresor.
        /// @retval TE_OK Everything's all right.
        /// @retval TE_NETWORK_TIMED_OUT, TE_NETWORK_CONNECTED, invalid message
        /// @retval TE_PERMISSION_DENIED Current user has no access to kick a member from Tresor.
        /// @retval TE_USER_NOT_A_TRESOR_MEMEBER Given member is not a Tresor memeber.
        IGarrimexError RemoveMember(IProgressProvider pp, IRuntimeId memberId);

        /// Change owner i.e. make given member Tresor owner.
        /// @param[in] i_memberId To whom we're going to transfer Tresor ownership.
        /// @retval TE_OK Everything's all right.
        /// @retval TE_NETWORK_TIMED_OUT, TE_NETWORK_CONNECTED, invalid message
        /// @retval TE_PERMISSION_DENIED Current user has no access to make a member owner.
        /// @retval TE_USER_NOT_A_TRESOR_MEMEBER Given member is not a Tresor memeber.
        IGarrimexError ChangeOwner(IProgressProvider pp, IRuntimeId memberId);

        /// Change permission of Tresor member.
        /// @param[in] i_memberId for whom we're going to change permission.
        /// @param[in] i_toPermission desired member permission.
        /// @retval TE_OK Everything's all right.
        /// @retval TE_NETWORK_TIMED_OUT, TE_NETWORK_CONNECTED, invalid message
        /// @retval TE_PERMISSION_DENIED Current user has no access to change permission of the member.
        /// @retval TE_OTHER_PERMISSION_ERROR Given permission can't be used at all.
        /// @retval TE_USER_NOT_A_TRESOR_MEMEBER Given member is not a Tresor memeber.
        IGarrimexError ChangeMemberPermission(IProgressProvider pp, IRuntimeId memberId, TresorPermissionType toPermission);

        /// Create an invitation link.
        /// @param[in] constraints What invitees can do by the invite url.
        /// @param[in] expirationTime The link expires after this time.
        /// @param[in,out] i_password set if you would like to protect invitation with a password. Will be wiped out.
        /// @param[out] runtimeId Runtime id of the newly created link.
        /// link.
        /// @note Even if link is protected with password we need to send invitation information to our service since 
        ///       invited person's public key is needed to encrypt password.
        /// @retval TE_OK Successfully created invitation link for Tresor.
        IGarrimexError CreateInvitationLink(IProgressProvider pp, IDictionary<string, TresorPermissionType> constraints,
                                             string message, SecureString password, DateTime expirationTime, out IRuntimeId runtimeId);

        /// <summary>
        /// linkId is the runtimeId returned by CreateInvitationLink. Expiration and constraints are
        /// given again here, but the message and password cannot be changed through this call.
        /// </summary>
        IGarrimexError ModifyInvitationLink(IProgressProvider pp, IRuntimeId linkId, 
                                   DateTime expirationTime, IDictionary<string, TresorPermissionType> constraints);

        /// Delete existing invitation link.
        /// @param[in] linkId Invitation link runtime ID.
        /// @retval TE_OK Invitation link successfully deleted and access revoked.
        IGarrimexError RemoveInvitationLink(IProgressProvider pp, IRuntimeId linkId);

        IActivityWallTransactions CreateActivityWall();

        ICloudBrowser GetCloudBrowser();

        /// <summary>
        /// Pairs with GetCloudBrowser: that getter returns the browser, and this call updates it
        /// while reporting through pp.
        /// </summary>
        IGarrimexError RefreshCloudBrowser(IProgressProvider pp);

        /// <summary>
        /// Pin Tresor so that it will be synchronized automatically in the future.
        /// </summary>
        IGarrimexError SetPinStatus(IProgressProvider pp, bool isPinned);

        IGarrimexError RefreshRmsUserStates(IProgressProvider pp);

        /// Overrwrite the Tresor-level default selective sync map.
        IGarrimexError SetSelectiveSyncMap(IProgressProvider pp, IDictionary<string, KeyValuePair<bool, bool>> selectiveSyncMap);

        /// remove
        IGarrimexError RemoveEncryptedLink(IProgressProvider pp, IRuntimeId linkId);

        /// <summary>
        /// DateTime is a value type and cannot be null, so whether there is an expiry is carried by
        /// hasExpirationTime. A date still has to be passed either way.
        /// </summary>
        IGarrimexError ModifyEncryptedLink(IProgressProvider pp, IRuntimeId linkId, bool hasExpirationTime, DateTime expirationDate, UInt32 downloadLimit);

        // create
        IGarrimexError CreateEncryptedLink(IProgressProvider pp,
                                            IFileTransactions file,
                                            bool hasExpirationTime,
                                            DateTime expirationDate,
                                            UInt32 downloadLimit,
                                            SecureString message,
                                            SecureString password,
                                            out IRuntimeId newLinkId,
                                            out bool existingShare);

        /// <summary>
        /// Checks a file on disk by its filesystem path. The method below checks a file already in
        /// the tresor, given as IFileTransactions.
        /// </summary>
        IGarrimexError CanUploadAndCreateEncryptedLink(IProgressProvider pp, string fileFsPath);

        /// <summary>
        /// isExistingShare matches the existingShare output of CreateEncryptedLink, so a caller can
        /// know in advance whether a share already exists.
        /// </summary>
        IGarrimexError CanCreateEncryptedLink(IProgressProvider pp, IFileTransactions file, out bool isExistingShare, out IRuntimeId newLinkId);

        /// @brief Create live link by same quota calculation.
        /// @see ShareManager::createShareLinkCore()
        IGarrimexError CreateLiveLink(IProgressProvider pp, string relPath, out bool alreadyExists, out IRuntimeId createdLinkId, out IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>> linkData);

        /// <summary>
        /// linkId is the createdLinkId from CreateLiveLink. Expiry and usage limit each come with a
        /// has-flag beside the value, and the password is a SecureString.
        /// </summary>
        IGarrimexError InitLiveLink(IProgressProvider pp,
                          IRuntimeId linkId,
                          bool hasExpirationDate,
                          DateTime expirationDate,
                          bool hasUsageLimit,
                          UInt32 usageLimit,
                          SecureString password);

        /// <summary>
        /// Only the password has a change flag. Expiry and usage limit have no such flag, so they
        /// are given in full on every call.
        /// </summary>
        IGarrimexError ModifyLiveLink(IProgressProvider pp,
                            IRuntimeId linkId,
                            bool changePassword,
                            SecureString newPassword,
                            bool hasExpirationDate,
                            DateTime expirationDate,
                            bool hasUsageLimit,
                            UInt32 usageLimit);

        /// remove
        IGarrimexError RemoveLiveLink(IProgressProvider pp, IRuntimeId linkId);
    }
}
