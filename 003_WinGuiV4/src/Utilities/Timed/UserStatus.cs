/*
 * User presence states; an unset UserStatus reads as Active, value 0.
 */
namespace WinGuiV4.Utilities.Timed {
    public enum UserStatus : int {
        Active = 0,
        Idle = 1,
        Away = 2,
    }
}
