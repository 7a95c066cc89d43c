using System.Windows.Controls;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// The small close ("X") button of the popups, the light counterpart of WinDarkX.
    /// </summary>
    public class WinX : Button
    {
    }
}
