/*
 * Six error kinds; an unset value reads as FileTooBig, not UnknownProblem.
 */
namespace WinGuiV4.ViewModel {
    public enum AdhocErrorType : int {
        FileTooBig = 0,
        PermissionProblem = 1,
        NetworkProblem = 2,
        FileOpenProblem = 3,
        UnknownProblem = 4,
        FileAlreadyExists = 5,
    }
}
