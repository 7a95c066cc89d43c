namespace WinGuiV4.DRM
{
    /// <summary>
    /// Values are explicit so logged numbers keep their meaning; new codes go at the end rather
    /// than renumbering.
    /// </summary>
    public enum DrmInitErrorCode // not translated because a log entry - the right one will be among the statiscs
    {
        NoError = 0,
        GeneralError = 1,
        NetworkError = 2,
        TempError = 3,
        Interrupted = 4,
        AdminRightsNotGranted = 5,
        OfficeNotInstalled = 6,
        DownloadedFileIntegrityError = 7,
        AssertError = 8,
        ProcessStartError = 9,
        ProcessInstallFailed = 10,
        TimeDifferenceError = 11,
        DownloadFileError = 12
    }
}
