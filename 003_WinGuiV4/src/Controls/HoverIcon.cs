using System.Windows.Controls;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// An icon with a hover look that carries a ContextMenu (the members list's "more" icon).
    /// </summary>
    public class HoverIcon : Image
    {
    }
}
