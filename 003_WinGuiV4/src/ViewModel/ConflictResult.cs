/*
 * Conflict choices; None is 5, so an unset value reads as KeepBoth.
 */
namespace WinGuiV4.ViewModel {
    public enum ConflictResult : int {
        KeepBoth = 0,
        Overwrite = 1,
        Skip = 2,
        MergeFolders = 3,
        ResolveConflicts = 4,
        None = 5,
    }
}
