/*
 * Six internal metric kinds numbered 0 to 5; an unset value reads as WhatsNewTutorialShown.
 */
namespace WinGuiV4.Utilities {
    internal enum WhatsNewMetricsType : int {
        WhatsNewTutorialShown = 0,
        FileSizeLimitUpgradePressed = 1,
        PasswordProtectedELUpgradePressed = 2,
        LearnZenlavoTipsPressed = 3,
        PageReached = 4,
        ZenlavoWebLinkPressed = 5,
    }
}
