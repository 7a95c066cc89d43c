using System.Windows;
using System.Windows.Controls;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// Interaction logic for WinDarkX.xaml
    /// </summary>
    public partial class WinDarkX : Button
    {
        /// <summary>
        /// Loads the button's look from its paired XAML markup.
        /// </summary>
        public WinDarkX()
        {
            this.InitializeComponent();
        }
    }
}
