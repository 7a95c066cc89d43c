using System.Windows.Controls;

namespace WinGuiV4.Windows.SelectedContents
{
    /// <summary>
    /// The panel shown when no pending item is selected: the counts of the pending items (its DataContext is the PendingViewModel).
    /// </summary>
    public partial class GlobalSelectedPending : UserControl
    {
        public GlobalSelectedPending()
        {
            InitializeComponent();
        }
    }
}
