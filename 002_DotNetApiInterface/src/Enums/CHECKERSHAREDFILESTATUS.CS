namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// An enum that describes the state an operation can find a file to be in regarding whether it has (non expired, non revoked) shares.
    /// </summary>
    public enum CheckerSharedFileStatus : byte
    {
        /// <summary>
        /// Found a non-expired, non-revoked share for this file
        /// </summary>
        ValidShareExists,
        /// <summary>
        /// There are no non-expored, non-revoked shares whereas there are existing and non-revoked but expired shares
        /// </summary>
        OnlyExpiredOrRevokedShareExists,
        /// <summary>
        /// All shares are revoked shares
        /// </summary>
        OnlyRevokedShareExists,
        /// <summary>
        /// The file has never any shares
        /// </summary>
        NotShared
    };
}
