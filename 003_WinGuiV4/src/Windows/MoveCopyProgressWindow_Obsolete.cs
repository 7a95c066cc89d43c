using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;

namespace WinGuiV4.Windows {
  public partial class MoveCopyProgressWindow_Obsolete : UserControl, IDialogUserControl {
    public MoveCopyProgressWindow_Obsolete() {
      InitializeComponent();
      Loaded += new RoutedEventHandler(MoveCopyProgressWindow_Loaded);
    }

    void MoveCopyProgressWindow_Loaded(object sender, RoutedEventArgs e) {
      ;
    }

    private void _this_PreviewMouseUp(object sender, MouseButtonEventArgs e) {
    }

    void _this_KeyDown(object sender, KeyEventArgs e) {
    }

    private void close(bool success) {
        try {
            close();
        } catch { //  System.InvalidOperationException -- if the object has already been closed
        }
    }

    private void Grid_MouseDown(object sender, MouseButtonEventArgs e) {
      ;
    }

    private void close() {
      this.HostWindow.CloseWithoutReportingNonblockingDialogResult();
      if (this.Closed != null) {
        this.Closed(false);
      }
    }

    private void interrupt_Click(object sender, RoutedEventArgs e) {
      close(false);   
    }

    private void CancelButton_Click(object sender, RoutedEventArgs e) {
      close(false);
    }

    #region IDialogUserControl Members

    public IDialogHostWindow HostWindow { get; set; }

    public void Close(bool blockingClose) {
      this.HostWindow.CloseWithoutReportingNonblockingDialogResult();
      if (this.Closed != null) {
        this.Closed(blockingClose);
      }
    }

    public bool CanClose() {
      return false;
    }

    public int IsTopAligned() {
      return 20;
    }

    public event Action<bool> Closed;

    #endregion
  }
}
