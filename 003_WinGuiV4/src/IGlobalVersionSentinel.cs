namespace WinGuiV4
{
    using DotNetApiInterface;
    using System.Windows;

    /// <summary>
    /// An interface to wrap the complete monitoring and update logic of Zenlavo GUI with the help of a version sentinel - that indication is necessary because the version sentinel has the right to abort the start up process.
    /// </summary>
    public interface IGlobalVersionSentinel : IGlobalLog
    {
        IProgressProvider GlobalCanRunProvider { get; }
        IVersionSentinelTransactions VersionSentinel { get; }
        IUpdaterTransactions Updater { get; }
        ACompleteVersionNumber Version { get; }
        /// <summary>
        /// The update's file location comes back through outpath and the outcome through the
        /// returned error object.
        /// </summary>
        IGarrimexError ExecuteDownloadUpdate(out string outpath);
    }
}
