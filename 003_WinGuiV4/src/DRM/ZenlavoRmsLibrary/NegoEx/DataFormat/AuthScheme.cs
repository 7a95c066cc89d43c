namespace WinGuiV4.DRM.ZenlavoRmsLibrary.NegoEx.DataFormat
{
    /// <summary>
    /// An authentication scheme of a NegoEx message (MS-NEGOEX 2.2.2, AUTH_SCHEME: a GUID). Nothing present reads its value.
    /// </summary>
    public struct AuthScheme
    {
    }
}
