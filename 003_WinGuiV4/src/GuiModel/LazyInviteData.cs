/*
 * Holds invitation details, turning each null argument into an empty string and cutting ReferralId
 * to at most six characters.
 */
using System;
using System.Linq;

namespace WinGuiV4.GuiModel
{
    public class LazyInviteData
    {
        public String Email { get; set; }
        public String InvitationVerificationCode { get; set; }
        public String ReferralId { get; set; }

        public LazyInviteData(String email, String invitVerificationCode, String refId)
        {
            Email = email != null ? email : "";
            InvitationVerificationCode = invitVerificationCode != null ? invitVerificationCode : "";
            ReferralId = refId != null ? refId : "";
            // Math.Min keeps Substring in range: "ABCDEFGH" becomes "ABCDEF", while "AB" stays
            // "AB".
            ReferralId = ReferralId.Substring(0, Math.Min(ReferralId.Length, 6));
        }
    }
}
