using System.Windows.Controls;

namespace WinGuiV4.Windows.SelectedContents
{
    /// <summary>
    /// The panel of several entries selected in the cloud browser (its DataContext is an FsMoreItemsViewModel).
    /// </summary>
    public partial class SelectedMoreCloudBrowserItems : UserControl
    {
        public SelectedMoreCloudBrowserItems()
        {
            InitializeComponent();
        }
    }
}
