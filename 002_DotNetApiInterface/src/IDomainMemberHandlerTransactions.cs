/*
 * Per-member domain administration: changing a member's password, refreshing their device list and
 * revoking a device. Each call takes a progress provider and returns an error value.
 */
using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IDomainMemberHandlerTransactions : IStateRecordedObject<DomainMemberState, ADomainMemberHandlerData>,
        ITransactionBridge<IConstDomainMemberHandler, IDomainMemberHandler>
    {
        /// Change the member's password.
        IGarrimexError ChangePassword(IProgressProvider pp, SecureString newPassword, bool validateProfile);

        /// Refresh the member's device list.
        IGarrimexError RefreshDevices(IProgressProvider pp);

        /// Revoke a device.
        IGarrimexError RevokeDevice(IProgressProvider pp, IRuntimeId deviceId, bool wipe, bool validateProfile);
    }
}
