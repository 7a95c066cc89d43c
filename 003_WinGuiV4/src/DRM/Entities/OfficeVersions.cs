namespace WinGuiV4.DRM.Entities
{
    /// <summary>
    /// The Office versions installed on this computer (OfficeHelper.GetOfficeVersions), per version and bitness.
    /// </summary>
    public class OfficeVersions
    {
        public bool Office2010X86 { get; set; }
        public bool Office2010X64 { get; set; }
        public bool Office2013X86 { get; set; }
        public bool Office2013X64 { get; set; }
        public bool Office2016X86 { get; set; }
        public bool Office2016X64 { get; set; }
    }
}
