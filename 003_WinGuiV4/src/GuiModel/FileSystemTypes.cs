/*
 * Enums for item kinds, revoke failure reasons, and the membership or link source that a kickout
 * comes from.
 */
namespace WinGuiV4.GuiModel
{
    public enum FileType
    {
        Tresor,
        File,
        Directory
    }

    public enum RevokeFailReason
    {
        NoReason,
        Permission,
        OtherUserWarning
    }

    internal enum KickoutSourceType
    {
        PendingMember,
        Member,
        PendingLinkMember,
        LinkMember,
        PublicLink
    }
}
