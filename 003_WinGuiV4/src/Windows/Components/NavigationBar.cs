using System.Windows.Controls;

namespace WinGuiV4.Windows.Components
{
    /// <summary>
    /// The main window's navigation bar (x:Name "navigationBar"): its Content is a Grid that holds the AllTresorsButton
    /// and the MyAccountButton (the settings toggle, whose page holds the account) that the coach marks of the Mastering Zenlavo game
    /// point at (the bar has no AdminCenterButton).
    /// </summary>
    public class NavigationBar : ContentControl
    {
    }
}
