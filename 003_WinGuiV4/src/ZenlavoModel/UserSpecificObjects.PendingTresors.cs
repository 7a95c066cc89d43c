using System.Collections.Generic;
using System.Linq;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The user's pending invitations to tresors, as the tresor list, the tray and the pending screen show them:
    /// the tresors of the core's tresor handler that are invited (or whose invitation was revoked), by tresor id.
    /// </summary>
    public partial class UserSpecificObjects
    {
        public IDictionary<IRuntimeId, PendingTresorModel> GetPendingGuiTresors()
        {
            return TresorHandler.ReadLockAction(th => th.GetTresorStates().Items
                .Select(x => x.Value.ReadLockAction(rl => new { Id = x.Key, State = rl.GetState(), Data = rl.Data }))
                .Where(x => (x.State == TresorState.Invited || x.State == TresorState.InvitationRevoked) && x.Data != null)
                .ToDictionary(x => x.Id, x => new PendingTresorModel(x.Data)));
        }

        /// <summary>The pending invitation of the tresor; null when the tresor is not pending.</summary>
        public PendingTresorModel GetPendingTresorFromId(IRuntimeId tresorId)
        {
            PendingTresorModel pending;
            return GetPendingGuiTresors().TryGetValue(tresorId, out pending) ? pending : null;
        }
    }
}
