using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using DotNetApiInterface.Enums;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The tray's part in the user's invitations to tresors: a balloon for each invitation the tray has not told of yet
    /// (a click brings the window with the tresor list up).
    /// </summary>
    public partial class SystrayModel
    {
        private readonly HashSet<string> toldInvitations = new HashSet<string>();

        /// <summary>All pending invitations of the user, as the tresor list has them now.</summary>
        public void UpdateAllInvitations(PendingTresorModel[] pendingTresors)
        {
            var fresh = new List<PendingTresorModel>();
            lock (toldInvitations)
            {
                foreach (var pending in pendingTresors.Where(p => p.MembershipState != TresorMembershipState.InviteRevoked))
                {
                    if (toldInvitations.Add(pending.UniqueId ?? pending.TresorName))
                        fresh.Add(pending);
                }
            }
            foreach (var pending in fresh)
                RunOnGui(() => NotifyIconManager.Instance.ShowBalloonTip(Resources.Invitation_BalloonHeader, pending.TresorName + ": " + Resources.Invitation_BalloonBody, showWindow), DispatcherPriority.Normal);
        }
    }
}
