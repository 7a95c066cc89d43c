/*
 * Dialog answers; Yes is 0, so an unset ModalDialogResult reads as Yes.
 */
namespace WinGuiV4.Utilities {
    public enum ModalDialogResult : int {
        Yes = 0,
        No = 1,
        OK = 2,
        Exit = 3,
    }
}
