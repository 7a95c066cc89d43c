using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// What the share dialog (ShareModel) asks of a tresor: an invitation link by roles, a member's entry by e-mail address.
    /// </summary>
    public partial class NewTresorModel
    {
        internal IGarrimexError CreateInvitationLink(IDictionary<string, WinGuiV4.ViewModel.Roles> constraints, DateTime expirationTime, string message, SecureString password, out IRuntimeId linkId)
        {
            return CreateInvitationLink(constraints.ToDictionary(x => x.Key, x => ShareModel.PermissionFromRole(x.Value)), expirationTime, message, password, out linkId);
        }

        internal async Task<KeyValuePair<IRuntimeId, IConstSharedOwner<IStateRecord<TresorMembershipState, AMemberData>>>> GetMemberItem(string email)
        {
            return await innerOldTresor.ReadLockActionAsync(rl => rl.GetMembers().Items
                .FirstOrDefault(x => x.Value.ReadLockAction(sr => string.Equals(sr.Data.Email, email, StringComparison.OrdinalIgnoreCase))));
        }
    }
}
