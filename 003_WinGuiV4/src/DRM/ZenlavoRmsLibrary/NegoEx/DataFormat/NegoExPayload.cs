namespace WinGuiV4.DRM.ZenlavoRmsLibrary.NegoEx.DataFormat
{
    /// <summary>
    /// The variable-length part of a NegoEx message that its parts write into (IGeneratesPayload). Nothing present writes it.
    /// </summary>
    public class NegoExPayload
    {
    }
}
