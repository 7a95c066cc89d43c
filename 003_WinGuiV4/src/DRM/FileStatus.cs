namespace WinGuiV4.DRM
{
    /// <summary>
    /// Implicit numbers from 0; the trailing notes say whether handling of a file has ended.
    /// </summary>
    public enum FileStatus // not translated because a log entry
    {
        Waiting, // Unfinished
        Running, // Unfinished
        Success, // Finished
        NotProtected, // Finished
        NotZenlavoDrmUser, // Finished
        Forbidden, // Finished is payload
        Exception, // Finished
        NotLoggedIn,// Unfinished
        FileInUse,// Unfinished
        ManifestError, // Finished
        BadLoginState // Finished
    }
}
