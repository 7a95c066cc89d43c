namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// Identifies the required initialization process.
    /// </summary>
    public enum RmsInitMode : byte
    {
        /// <summary>
        /// No initialization is required.
        /// </summary>
        NoInit = 0,

        /// <summary>
        /// Signal a repair is required that does not require full setup.
        /// Eg. when RMS environment was removed and needs to be re-added.
        /// </summary>
        ReInit = 1,

        /// <summary>
        /// Signal RMS initialization for a user.
        /// Once set in a transaction, the backend will retrieve the RMS configuration
        /// and initialize RMS in Office.
        /// </summary>
        FullInit = 2,

        /// <summary>
        /// Signal RMS initialization for a user without a consistency check of RMS.
        /// When differences between the client and server RMS configuration are detected,
        /// an error is returned instead of initializing RMS.
        /// </summary>
        AutoInit = 3
    }
}
