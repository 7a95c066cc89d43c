using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// A member of a tresor as the GUI shows it (taken from the core's user data).
    /// </summary>
    public class GuiMemberData
    {
        public GuiMemberData(AUserData user)
        {
            State = TresorMembershipState.Member;
            if (user == null)
                return;
            Email = user.UserEmail;
            FirstName = user.UserFirstName;
            LastName = user.UserLastName;
            Permission = (TresorPermissionType)user.CurrentPermission;
            HasRmsCredentials = user.HasRmsCredentials;
        }

        /// <summary>A member from the tresor's member list, in its membership state (pending, member...).</summary>
        public GuiMemberData(AMemberData member, TresorMembershipState state)
        {
            Email = member.Email;
            Permission = member.Permission;
            InviterEmail = member.InviterEmail;
            LinkData = member.InvitationLink;
            State = state;
        }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public TresorPermissionType Permission { get; set; }

        public bool HasRmsCredentials { get; set; }

        /// <summary>Who invited the member (pending members).</summary>
        public string InviterEmail { get; set; }

        public TresorMembershipState State { get; set; }

        /// <summary>The invitation link the member came by (guest members), else null.</summary>
        public AAdditionalInvitationLinkData LinkData { get; set; }

        /// <summary>The member's name, or the e-mail address where the name is unknown.</summary>
        public string DisplayName
        {
            get
            {
                var name = ((FirstName ?? "") + " " + (LastName ?? "")).Trim();
                return string.IsNullOrEmpty(name) ? Email : name;
            }
        }
    }
}
