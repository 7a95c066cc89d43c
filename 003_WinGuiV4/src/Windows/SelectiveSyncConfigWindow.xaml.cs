/*
 * Lets the user pick what to sync inside a dialog host: three mode choices are forwarded to
 * SelectiveSyncViewModel, and tree expansion passes the expanded item's view model to
 * ExpandItemCommand. The confirm button closes with Yes only after the view model validates the
 * path. Cancel buttons report No, while Escape or a missing view model report Exit; each result
 * goes through close, which notifies the host and then raises Closed. It also pads a folder text
 * box past its prefix label and keeps that box scrolled to the end of its text.
 */
namespace WinGuiV4.Windows
{
  public partial class SelectiveSyncConfigWindow : System.Windows.Controls.UserControl, WinGuiV4.Utilities.IDialogUserControl
  {
    public SelectiveSyncConfigWindow()
    {
      InitializeComponent();
      tree.Focus();
    }

    private async void Button_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      var vm = DataContext as WinGuiV4.ViewModel.SelectiveSyncViewModel;
      if (vm == null)
      {
        close(WinGuiV4.Utilities.ModalDialogResult.Exit);
        return;
      }
      // When validation fails the dialog stays open and no result is reported.
      var res = await vm.ValidatePath();
      if (res)
      {
        close(WinGuiV4.Utilities.ModalDialogResult.Yes);
      }
    }

    private void Button_Click_1(object sender, System.Windows.RoutedEventArgs e)
    {
      close(WinGuiV4.Utilities.ModalDialogResult.No);
    }

    public WinGuiV4.Utilities.IDialogHostWindow HostWindow { get; set; }

    private void _this_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
      if (e.Key == System.Windows.Input.Key.Escape)
      {
        e.Handled = true;
        close(WinGuiV4.Utilities.ModalDialogResult.Exit);
      }
    }

    /// <summary>
    ///   sajat cancel gomb esemenyekezelese
    /// </summary>
    private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      close(WinGuiV4.Utilities.ModalDialogResult.No);
    }

    private void tree_Expanded(object sender, System.Windows.RoutedEventArgs e)
    {
      // Expanded bubbles up from nested items, so OriginalSource identifies which item opened;
      // item is null if that item's DataContext is not a SelectiveSyncItemViewModel, and it is
      // still passed on as null.
      var origin = e.OriginalSource as System.Windows.Controls.TreeViewItem;
      if (origin == null)
      {
        return;
      }
      var item = origin.DataContext as WinGuiV4.ViewModel.SelectiveSyncItemViewModel;

      var vm = DataContext as WinGuiV4.ViewModel.SelectiveSyncViewModel;
      if (vm == null)
      {
        return;
      }

      vm.ExpandItemCommand.Execute(item);
    }

    public void Close(bool blockingClose)
    {
      HostWindow.CloseWithoutReportingNonblockingDialogResult();
      Closed?.Invoke(blockingClose);
    }

    public bool CanClose()
    {
      return false;
    }

    public int IsTopAligned()
    {
      return 20;
    }

    public event System.Action<bool> Closed;

    /// <summary>
    /// Set after the first padding change so repeated Loaded events do not widen the padding again.
    /// </summary>
    private bool folderBoxSet = false;

    private void close(WinGuiV4.Utilities.ModalDialogResult res, bool isblocking = false)
    {
      HostWindow.ReportBlockingDialogResultAndClose(res);
      Closed?.Invoke(isblocking);
    }


    private void folderBox_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
      if (folderBoxSet)
      {
        return;
      }
      var watermarkTextBox = sender as WinGuiV4.Controls.WatermarkTextBox;
      if (watermarkTextBox == null)
        return;
      // Adds the prefix label's current width to the left inner padding, e.g. padding 4 and a
      // 60-wide label give 64, so typed text starts after the label.
      watermarkTextBox.InnerElementPadding = new System.Windows.Thickness(watermarkTextBox.InnerElementPadding.Left + folderPreText.ActualWidth, watermarkTextBox.InnerElementPadding.Top, watermarkTextBox.InnerElementPadding.Right, watermarkTextBox.InnerElementPadding.Bottom);

      folderBoxSet = true;
    }

    private void folderBox_TextboxContentChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
    {
      if (DataContext is WinGuiV4.ViewModel.NewTresorViewModel)
        (DataContext as WinGuiV4.ViewModel.NewTresorViewModel).UpdateBasedOnFolder(folderBox.Text);

      folderScrollToEnd();
    }

    private void folderScrollToEnd()
    {
      // This runs only while the box is unfocused, so a user's caret is not moved while typing;
      // the caret goes to the end and the view scrolls to that character's right edge, keeping the
      // end of a long path visible.
      if (!folderBox.IsFocused)
      {
        folderBox.CaretIndex = folderBox.Text.Length;
        var rect = folderBox.GetRectFromCharacterIndex(folderBox.CaretIndex);
        folderBox.ScrollToHorizontalOffset(rect.Right);
      }
    }

    private void chcSyncAll_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      configureSyncMode(SelectiveSyncMode.SyncAll);
    }

    private void chckSelective_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      configureSyncMode(SelectiveSyncMode.SelectiveSync);
    }

    private void configureSyncMode(SelectiveSyncMode mode)
    {
      if (DataContext is WinGuiV4.ViewModel.SelectiveSyncViewModel)
      {
        (DataContext as WinGuiV4.ViewModel.SelectiveSyncViewModel).UpdateSelectiveSyncMode(mode);
      }
    }

    private void chkSyncOff_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      configureSyncMode(SelectiveSyncMode.SyncNone);
    }
  }
}
