/*
 * Two start screens; an unset StartScreen reads as Login, value 0.
 */
namespace WinGuiV4.Utilities {
    public enum StartScreen : int {
        Login = 0,
        Registration = 1,
    }
}
