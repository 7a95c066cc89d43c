using System.Windows.Controls;

namespace WinGuiV4.Windows.Components
{
    /// <summary>
    /// The main window's tresor list (x:Name "tresorListComponent") that the coach marks of the Mastering Zenlavo game point at.
    /// </summary>
    public class TresorList : ContentControl
    {
    }
}
