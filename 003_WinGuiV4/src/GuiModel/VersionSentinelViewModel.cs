/*
 * Enums for the state of a pending tresor invitation and for which mount operation the GUI shows
 * for a tresor.
 */
namespace WinGuiV4.GuiModel
{
    using DotNetApiInterface;
    using ZenlavoModel;
    using Utilities;
    using WinGuiV4.Properties.Translations;

    public enum GuiPendingState
    {
        Invited,
        InviteRevoked,
        Unknown
    }

    public enum TresorGuiOperationTypes
    {
        Nothing,
        Mounting,
        Unmounting
    }

}
