using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A confirmation whose text names a linked document (e.g. the DRM install's conditions): the text runs
    /// "textBefore linkText textAfter textEnd", the link's address follows it, then the extra line.
    /// </summary>
    public static class ConfirmWithLinkViewModel
    {
        /// <summary>Asks on the GUI thread; true when the user accepts.</summary>
        public static bool? ShowConfirmWithLinkWindow(string textBefore, string textAfter, string textEnd, string linkText, string okText, string cancelText, string link, string extraLine)
        {
            string text = textBefore + " " + linkText + " " + textAfter + textEnd + "\n" + link;
            if (!string.IsNullOrEmpty(extraLine))
                text += "\n\n" + extraLine;
            return MessageBoxShows.ShowSomeQuestionMessageBox(text, okText, cancelText);
        }
    }
}
