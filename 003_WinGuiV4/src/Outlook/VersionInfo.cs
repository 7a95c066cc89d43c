namespace WinGuiV4.ServiceInterfaces
{
    /// <summary>
    /// A version message (OutlookHelpers.GetOutlookAddinVersionMessage: the state of the Outlook add-in's version).
    /// </summary>
    public class VersionInfo
    {
        public string Info { get; set; }
    }
}
