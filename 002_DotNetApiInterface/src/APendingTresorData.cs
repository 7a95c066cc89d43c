/*
 * Holds the details of a pending tresor invitation: the tresor's identity and user count, the
 * inviter's name, email and certificate, the granted permission, a password flag, the share
 * message, the handshake serial and the notification type. Only derived classes set these values,
 * through protected setters. ExpirationDate is the exception, because any caller may set it.
 */
namespace DotNetApiInterface
{
    public abstract class APendingTresorData
    {

        public DotNetApiInterface.IRuntimeId Id { get; protected set; }

        public string TresorName { get; protected set; }

        public string TresorURI { get; protected set; }

        public uint NumberOfUsers { get; protected set; }

        public string InviterName { get; protected set; }

        public string InviterEmail { get; protected set; }

        public byte[] InviterCert { get; protected set; }

        public DotNetApiInterface.Enums.PermissionType Permission { get; protected set; }

        public bool IsPasswordProtected { get; protected set; }

        public string ShareMessage { get; protected set; }

        public byte[] HandshakeSerial { get; protected set; }

        public DotNetApiInterface.Enums.NotificationType NotificationType { get; protected set; }

        public System.DateTime ExpirationDate { get; set; }

        protected APendingTresorData()
        {
        }
    }
}
