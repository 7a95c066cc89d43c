/*
 * Gamification events counted from DesktopAppInstalled = 0 to UserAssigned = 9, plus GUI aliases
 * that reuse those numbers.
 */
namespace DotNetApiInterface.Enums
{
    public enum GamificationEvent : uint
    {
        DesktopAppInstalled,
        MobileAppInstalled,
        TresorCreated,
        FileUploaded,
        TresorShared,
        EncryptedLinkCreated,
        MyAccountVisited,
        LoggedInFromWeb,
        AdminCenterVisited,
        UserAssigned,
        // Names the GUI uses
        GamificationEvent_MobileInstalled = MobileAppInstalled,
        GamificationEvent_WebLogin = LoggedInFromWeb,
        GamificationEvent_CreateFolder = TresorCreated,
        GamificationEvent_Upload = FileUploaded,
        GamificationEvent_CreateShareLink = TresorShared,
        GamificationEvent_CreateEncryptedLink = EncryptedLinkCreated,
        GamificationEvent_VisitMyAccount = MyAccountVisited,
        GamificationEvent_VisitSiteAdminCenter = AdminCenterVisited,
        GamificationEvent_AssignVaultMembers = UserAssigned,
        /// <summary>
        /// Without an explicit value, this member follows the alias just before it: UserAssigned is
        /// 9, so Nothing is 10.
        /// </summary>
        Nothing,
    }
}
