/*
 * Fifteen upgrade metric kinds numbered 0 to 14 without gaps; any stored or sent integer keeps its
 * meaning only while these numbers stay fixed.
 */
namespace WinGuiV4.Utilities {
    public enum UpgradeMetricsType : int {
        UpgradeMetrics_General = 0,
        UpgradeMetrics_TresorLimit = 1,
        UpgradeMetrics_MemberLimit = 2,
        UpgradeMetrics_SharedFileLimit = 3,
        UpgradeMetrics_Sidebarclick = 4,
        UpgradeMetrics_MemberPermissionLimit = 5,
        UpgradeMetrics_ActivityWall_HistoryLimitReached = 6,
        UpgradeMetrics_ActivityWall_Export = 7,
        UpgradeMetrics_Menu_Systray = 8,
        UpgradeMetrics_Menu_Appmenu = 9,
        UpgradeMetrics_StorageLimit = 10,
        UpgradeMetrics_VersionActivity_HistoryLimitReached = 11,
        UpgradeMetrics_FileSizeLimit = 12,
        UpgradeMetrics_ModifyEncryptedLink = 13,
        /// <summary>
        /// New kinds belong after Tutorial, starting at 15, so that existing numbers stay
        /// unchanged.
        /// </summary>
        UpgradeMetrics_Tutorial = 14,
    }
}
