/*
 * Reasons an edit can fail, including user cancellation; NoReason is zero.
 */
namespace WinGuiV4.GuiModel
{
    using SmartFormat;
    using ZenlavoModel;

    public enum EditFailReason
    {
        NoReason,
        UserCancelled,
        Permission,
        Subscription,
        Policy
    }
}
