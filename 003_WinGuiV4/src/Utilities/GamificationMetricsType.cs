/*
 * Closed set of three gamification metric kinds, numbered explicitly from 0 to 2.
 */
namespace WinGuiV4.Utilities {
    internal enum GamificationMetricsType : int {
        GamificationMetrics_GamificationWindowOpened = 0,
        GamificationMetrics_GamificationTooltipClicked = 1,
        GamificationMetrics_NavigationBarItemClicked = 2,
    }
}
