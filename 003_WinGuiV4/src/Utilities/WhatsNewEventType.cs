/*
 * Three event kinds; an unset WhatsNewEventType reads as Generic, value 0.
 */
namespace WinGuiV4.Utilities {
    public enum WhatsNewEventType : int {
        Generic = 0,
        BlogPost = 1,
        Custom = 2,
    }
}
