/*
 * Six icon kinds; None is 0, so unset values read as None.
 */
namespace WinGuiV4.ViewModel {
    public enum ActivityWallIconTypes : int {
        None = 0,
        Edited = 1,
        Deleted = 2,
        Added = 3,
        Moved = 4,
        Renamed = 5,
    }
}
