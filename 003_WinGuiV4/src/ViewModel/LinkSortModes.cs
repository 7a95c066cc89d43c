/*
 * Four sort modes numbered 0 to 3; an unset value reads as Name.
 */
namespace WinGuiV4.ViewModel {
    public enum LinkSortModes : int {
        Name = 0,
        Creation = 1,
        Expiry = 2,
        Creator = 3,
    }
}
