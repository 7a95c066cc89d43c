/*
 * Five error kinds; an unset EncryptedErrorType reads as FileSize, value 0.
 */
namespace WinGuiV4.ViewModel {
    public enum EncryptedErrorType : int {
        FileSize = 0,
        MonthlyLimit = 1,
        PolicyConflict = 2,
        UploadFailed = 3,
        EarlyCheckError = 4,
    }
}
