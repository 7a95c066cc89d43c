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
        UserAssigned
    }
}
