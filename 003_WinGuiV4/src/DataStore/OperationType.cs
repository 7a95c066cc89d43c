namespace WinGuiV4.DataStore
{
    /// <summary>
    /// Type of operations. Stored to database.
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// Stored to the database by number, so members must not be reordered or inserted.
        /// </summary>
        Upload,
        Download
    }
}
