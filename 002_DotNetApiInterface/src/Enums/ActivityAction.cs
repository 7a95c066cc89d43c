namespace DotNetApiInterface.Enums
{
    public enum ActivityAction : byte
    {
        FileCreate = 0,         // aFileCreate,
        FileUpdate = 1,         // aFileUpdate,
        FileDelete = 2,         // aFileDelete,
        FileRename = 3,         // aFileRename,
        /// <summary>
        /// Values 4 and 5 are unused. The numbers follow the trailing core names, so existing
        /// members must not be renumbered.
        /// </summary>
        FileCopy = 6,           // aFileCopy,
        FileMove = 7,           // aFileMove,
        PermissionCreate = 8,   // aPermissionCreate,
        PermissionInvite = 9,   // aPermissionInvite,
        PermissionJoin = 10,    // aPermissionJoin,
        PermissionReject = 11,  // aPermissionReject,
        PermissionLeave = 12,   // aPermissionLeave,
        PermissionDelete = 13,  // aPermissionDelete,
        PermissionAck = 14,     // aPermissionAck,
        PermissionChange = 15,  // aPermissionChange,
        EncryptedLinkCreate = 16,    // aEncryptedLinkCreate,
        EncryptedLinkDownload = 17,  // aEncryptedLinkDownload,
        EncryptedLinkExtend = 18,    // aEncryptedLinkExtend,
        EncryptedLinkReset = 19,    // aEncryptedLinkReset,
        EncryptedLinkRevoke = 20,    // aEncryptedLinkRevoke,
        InvitationLinkCreate = 21,    // aInvitationLinkCreate,
        InvitationLinkAccept = 22,    // aInvitationLinkAccept, <== AccessLinkJoin
        InvitationLinkModify = 23,    // aInvitationLinkModify, <== AccessLinkUpdate 
        InvitationLinkRevoke = 24,    // aInvitationLinkRevoke, <== AccessLinkRemove
        LiveLinkCreate = 25,    // aLiveLinkCreate,
        LiveLinkDownload = 26,  // aLiveLinkDownload,
        LiveLinkModify = 27,    // aLiveLinkModify,
        LiveLinkRevoke = 28,    // aLiveLinkRevoke,
        // Names the GUI uses
        Added = FileCreate,
        /// <summary>
        /// The names below share values with members above, for example Added and FileCreate. A
        /// switch cannot list both, and ToString or Enum.GetName may return either name.
        /// </summary>
        Edited = FileUpdate,
        /// <summary>
        /// 29 is one past LiveLinkRevoke, so a new core action given value 29 would clash with this
        /// name.
        /// </summary>
        Modified = 29,          // none of the core's actions (Edited is its FileUpdate)
        Deleted = FileDelete,
        OwnerCreated = PermissionCreate,
        InvitationSent = PermissionInvite,
        InvitationAccepted = PermissionJoin,
        InvitationRejected = PermissionReject,
        InvitationCanceled = PermissionDelete,
        LinkCreated = InvitationLinkCreate,
        LinkDeleted = InvitationLinkRevoke,
    };
}
