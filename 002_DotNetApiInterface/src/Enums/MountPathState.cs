/*
 * Outcomes of a mount path check, in one byte from NoError = 0 to MountPathIsSameAsDrive = 6.
 */
namespace DotNetApiInterface.Enums
{
    public enum MountPathState : byte
    {
        NoError,
        MountPathIsParentOfExisting,
        MountPathIsChildOfExisting,
        MountPathIsSameAsExisting,
        MountPathIsParentOfDrive,
        MountPathIsChildOfDrive,
        MountPathIsSameAsDrive,
        // Names the GUI uses
        MountPathReadyForMount = NoError,
        TPR_MountPath_CorrectPath = NoError,
        TPR_MountPath_ChildIsTresor = MountPathIsParentOfExisting,
        TPR_MountPath_ParentIsTresor = MountPathIsChildOfExisting,
        TPR_MountPath_ExistingTresor = MountPathIsSameAsExisting,
        TPR_MountPath_RestrictedPath = MountPathIsChildOfDrive,
        TPR_MountPath_DriveIsAlreadyMounted = MountPathIsSameAsDrive,
        TPR_MountPath_DriveIsReserved = MountPathIsParentOfDrive,
    }
}
