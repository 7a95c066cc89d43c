namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// Identifies the version of installed Microsoft Office release
    /// </summary>
    public enum OfficeVersion : byte
    {
        /// <summary>
        /// No supported version installed
        /// </summary>
        None = 0,
        /// <summary>
        /// MS Office 2013
        /// </summary>
        Office2013,
        /// <summary>
        /// MS Office 2010
        /// </summary>
        Office2010
    }
}
