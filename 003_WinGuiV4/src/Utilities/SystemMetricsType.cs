/*
 * Four system metric kinds, numbered 0 to 3 and internal to this assembly.
 */
namespace WinGuiV4.Utilities {
    internal enum SystemMetricsType : int {
        SystemMetrics_OsVersion = 0,
        SystemMetrics_HardwareId = 1,
        SystemMetrics_DotNetVersionAndResolution = 2,
        SystemMetrics_OfficeVersions = 3,
    }
}
