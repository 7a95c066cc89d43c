using System.Windows.Controls;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// The scroll viewer around the dialogs' lists.
    /// </summary>
    public class SmoothScrollViewer : ScrollViewer
    {
    }
}
