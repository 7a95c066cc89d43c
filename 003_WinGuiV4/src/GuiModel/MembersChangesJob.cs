/*
 * Carries the data for one change to the members of a collection, which the manager task carries
 * out later. The collection is identified by TresorId and the member by AffectedUserEmail. Each of
 * the three constructors sets a different group of properties for its kind of job. Properties that
 * a constructor does not set keep their default values.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Security;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// A job regarding collection members
    /// which will be performed in the manager task
    /// </summary>
    public class MembersChangesJob
    {
        public IRuntimeId TresorId { get; private set; }
        public string AffectedUserEmail { get; private set; }
        public MembersChangeJobType JobType { get; private set; }
        public PermissionType InvitedRole { get; private set; }
        public SecureString PairingPassword { get; private set; }
        public string ShareMessage { get; set; }
        public bool SendRootDirectoryContents { get; set; }
        public PermissionType TargetPermission { get; private set; }

        public MembersChangesJob(MembersChangeJobType type, IRuntimeId tresorId, string affectedEmail)
        {
            JobType = type;
            TresorId = tresorId;
            AffectedUserEmail = affectedEmail;
        }
        /// <summary>
        /// Used for invitations. It sets the invited role, the pairing password and the share
        /// message, and sets SendRootDirectoryContents to false so the root contents are only sent
        /// if a caller turns this on later.
        /// </summary>
        public MembersChangesJob(MembersChangeJobType type, IRuntimeId tresorId, string affectedEmail, PermissionType invitedRole, SecureString pairingPass, string shareMessage)
        {
            JobType = type;
            TresorId = tresorId;
            AffectedUserEmail = affectedEmail;
            InvitedRole = invitedRole;
            PairingPassword = pairingPass;
            ShareMessage = shareMessage;
            SendRootDirectoryContents = false;
        }
        /// <summary>
        /// Used for permission changes. Only TargetPermission is set here, so InvitedRole and
        /// PairingPassword keep their defaults.
        /// </summary>
        public MembersChangesJob(MembersChangeJobType type, IRuntimeId tresorId, string affectedEmail, PermissionType changePermTo)
        {
            JobType = type;
            TresorId = tresorId;
            AffectedUserEmail = affectedEmail;
            TargetPermission = changePermTo;
        }
    }
}
