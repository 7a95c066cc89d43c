/*
 * Manages named links within a directory; iconPath may be omitted, and it is then null.
 */
namespace WinGuiV4.Utilities {
    public interface ITresorLinkManager {
        string[] GetLinkNames(string linkDir);
        void CreateLink(string linkDir, string linkName, string linkTarget, string iconPath = null);
        void DeleteLink(string linkDir, string linkName);
    }
}
