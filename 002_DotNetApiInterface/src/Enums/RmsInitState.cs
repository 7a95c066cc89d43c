namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// Identifies the stage in which the initialization is.
    /// </summary>
    public enum RmsInitState : uint
    {
        /// <summary>
        /// RMS is not (yet) initialized in the environment.
        /// </summary>
        NotInited = 1,

        /// <summary>
        /// RMS is successfully initialized and ready to use.
        /// </summary>
        Inited,

        /// <summary>
        /// Install of RMS software is in progress;
        /// downloading the installer.
        /// </summary>
        DownloadingInstaller,

        /// <summary>
        /// Install of RMS software is in progress;
        /// running the installer.
        /// The previous reported state must be DownloadingInstaller.
        /// </summary>
        RunningInstaller,

        /// <summary>
        /// Creation of RMS server-side user account in progress.
        /// The previous reported state must be RunningInstaller.
        /// </summary>
        CreatingRmsCredentials,

        /// <summary>
        /// Office products are being initialized with the downloaded RMS client files.
        /// The previous reported state must be CreatingRmsCredentials.
        /// </summary>
        BootstrappingOffice,

        /// <summary>
        /// Check of Office products is in progress.
        /// The previous reported state must be progress or BootstrappingOffice.
        /// </summary>
        CheckingOffice,

        /// <summary>
        /// Check of environment is in progress
        /// The previous reported state must be CheckingOffice.
        /// </summary>
        CheckingRmsEncryption,

        /// <summary>
        /// Logout of RMS user in progress.
        /// The previous reported state must be CreatingRmsCredentials.
        /// </summary>
        LoggingOut
    }
}
