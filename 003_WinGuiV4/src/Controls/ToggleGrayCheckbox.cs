using System.Windows.Controls;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// The toggle-styled check box of the create-tresor dialog (protect with DRM).
    /// </summary>
    public class ToggleGrayCheckbox : CheckBox
    {
    }
}
