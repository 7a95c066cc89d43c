/*
 * Reasons a create operation can fail; NoReason is the zero default.
 */
namespace WinGuiV4.GuiModel
{
    public enum CreateFailReason
    {
        NoReason,
        Permission,
        Subscription,
        Policy,
        DrmTresor
    }
}
