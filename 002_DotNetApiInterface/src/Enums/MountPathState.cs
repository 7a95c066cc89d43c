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
        MountPathIsSameAsDrive
    }
}
