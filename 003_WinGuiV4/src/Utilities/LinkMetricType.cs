/*
 * Three link kinds numbered 0 to 2: file, folder and tresor.
 */
namespace WinGuiV4.Utilities {
    public enum LinkMetricType : int {
        file = 0,
        folder = 1,
        tresor = 2,
    }
}
