using System.Windows;
using System.Windows.Controls;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// Interaction logic for WinDarkDown.xaml
    /// </summary>
    public partial class WinDarkDown : Button
    {
        /// <summary>
        /// Loads the button's look from its paired XAML markup.
        /// </summary>
        public WinDarkDown()
        {
            this.InitializeComponent();
        }
    }
}
