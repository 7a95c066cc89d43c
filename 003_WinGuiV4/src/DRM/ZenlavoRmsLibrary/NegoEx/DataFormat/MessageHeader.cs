namespace WinGuiV4.DRM.ZenlavoRmsLibrary.NegoEx.DataFormat
{
    /// <summary>
    /// The header of a NegoEx message (MS-NEGOEX 2.2.6.1, MESSAGE_HEADER). Nothing present reads its fields.
    /// </summary>
    public class MessageHeader
    {
    }
}
