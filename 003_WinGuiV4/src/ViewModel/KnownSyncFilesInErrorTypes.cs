/*
 * Eleven sync error kinds numbered 0 to 10.
 */
namespace WinGuiV4.ViewModel {
    public enum KnownSyncFilesInErrorTypes : int {
        CollidingFilename = 0,
        PermissionProblem = 1,
        FileSizeLimit = 2,
        StorageLimit = 3,
        PathDoesNotExist = 4,
        Unknown = 5,
        NetworkPathDetected = 6,
        FileLocked = 7,
        DiskFull = 8,
        /// <summary>
        /// NoError is 9, so an unset value reads as CollidingFilename.
        /// </summary>
        NoError = 9,
        InvalidRelPath = 10,
    }
}
