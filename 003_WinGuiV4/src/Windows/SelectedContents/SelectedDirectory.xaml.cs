using System.Windows.Controls;

namespace WinGuiV4.Windows.SelectedContents
{
    /// <summary>
    /// The panel of the directory browsed or selected in the cloud browser (its DataContext is the directory's FsDirectoryViewModel).
    /// </summary>
    public partial class SelectedDirectory : UserControl
    {
        public SelectedDirectory()
        {
            InitializeComponent();
        }
    }
}
