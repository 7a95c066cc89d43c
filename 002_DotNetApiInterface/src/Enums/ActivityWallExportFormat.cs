namespace DotNetApiInterface.Enums
{
    // Archive file formats
    public enum ActivityWallExportFormat : byte
    {
        JSON = 0,
        /// <summary>
        /// Csv below is another name for this value 1, not a third format.
        /// </summary>
        CSV = 1,
        // Names the GUI uses
        Csv = CSV,
    };
}
