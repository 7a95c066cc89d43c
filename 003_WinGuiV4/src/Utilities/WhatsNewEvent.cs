namespace WinGuiV4.Utilities
{
    /// <summary>
    /// A what's-new item that GenericWhatsNewWindow.GenerateContent shows (of the kinds in WhatsNewEventType).
    /// GenerateContent reads none of its members in the first commit's text.
    /// </summary>
    public class WhatsNewEvent
    {
    }
}
