/*
 * Domain administration transactions with a state record. They refresh the user's own status and
 * the domain's, manage recovery and its admins, create groups, and invite, remove or answer
 * invitations. Every networked call takes a progress provider and returns an error value, and new
 * ids come back through out parameters.
 */
using System.Collections.Generic;
using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IDomainHandlerTransactions : IStateRecordedObject<DomainHandlerState, ADomainHandlerData>,
        ITransactionBridge<IConstDomainHandler, IDomainHandler>
    {
        IGarrimexError RefreshMyStatus(IProgressProvider pp);

        IGarrimexError RefreshDomainStatus(IProgressProvider pp);

        IGarrimexError EnableRecovery(IProgressProvider pp, SecureString password);

        IGarrimexError DisableRecovery(IProgressProvider pp);

        IGarrimexError PromoteRecoveryAdmin(IProgressProvider pp, IRuntimeId userId);

        IGarrimexError DemoteRecoveryAdmin(IProgressProvider pp, IRuntimeId userId);

        IGarrimexError CreateGroup(IProgressProvider pp, string name, out IRuntimeId groupId);

        /// <summary>
        /// The results are keyed by invited email address, and each entry carries its own error and
        /// runtime id, so every address's outcome can be checked separately.
        /// </summary>
        IGarrimexError InviteUsers(IProgressProvider pp, SortedSet<string> emailsToInvite, out IDictionary<string, System.Tuple<IGarrimexError, IRuntimeId>> invitedUsers);

        IGarrimexError KickUser(IProgressProvider pp, IRuntimeId userId);

        /// <summary>
        /// The only call here without a progress provider; it returns a member transaction object
        /// through its out parameter.
        /// </summary>
        IGarrimexError GetMemberHandler(IRuntimeId userId, out IDomainMemberHandlerTransactions domainMemberHandler);

        IGarrimexError ReplyToDomainInvitation(IProgressProvider pp, string recoveryCertFingerprint, bool accept);

        IGarrimexError AcceptRecoveryAdminship(IProgressProvider pp, SecureString password);
    }
}
