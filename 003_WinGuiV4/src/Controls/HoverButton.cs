using System.Windows.Controls;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// A button with a hover look; the cloud browser's upload button opens its ContextMenu on click.
    /// </summary>
    public class HoverButton : Button
    {
    }
}
