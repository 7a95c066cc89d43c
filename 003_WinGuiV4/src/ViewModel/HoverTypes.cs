/*
 * Five hover kinds numbered 0 to 4; an unset value reads as Accept.
 */
namespace WinGuiV4.ViewModel {
    public enum HoverTypes : int {
        Accept = 0,
        Decline = 1,
        More = 2,
        Connect = 3,
        Share = 4,
    }
}
