/*
 * Shares values 0 to 5 with FolderTresorStates but lacks ZenlavoDrivePath, value 6.
 */
namespace WinGuiV4.ViewModel {
    public enum FolderTresorStates_OLD : int {
        Correct = 0,
        ExistingTresor = 1,
        ChildIsTresor = 2,
        ParentIsTresor = 3,
        InaccessiblePath = 4,
        NetworkPath = 5,
    }
}
