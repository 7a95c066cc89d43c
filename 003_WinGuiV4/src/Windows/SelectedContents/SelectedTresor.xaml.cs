using System.Windows.Controls;

namespace WinGuiV4.Windows.SelectedContents
{
    /// <summary>
    /// The panel of the selected tresor (its DataContext is the tresor's TresorViewModel).
    /// </summary>
    public partial class SelectedTresor : UserControl
    {
        public SelectedTresor()
        {
            InitializeComponent();
        }
    }
}
