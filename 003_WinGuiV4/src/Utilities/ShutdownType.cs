/*
 * Shutdown scopes; the default value 0 is NoShutdown, so an unset field means none.
 */
namespace WinGuiV4.Utilities {
    public enum ShutdownType : int {
        NoShutdown = 0,
        ShutdownOnlyUserSpecific = 1,
        ShutdownGlobal = 2,
        ShutdownApplication = 3,
    }
}
