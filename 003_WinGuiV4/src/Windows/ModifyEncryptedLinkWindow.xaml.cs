using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Controls;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows {
  public partial class ModifyEncryptedLinkWindow : UserControl, IDialogUserControl {
    public ModifyEncryptedLinkWindow() {
      InitializeComponent();
      Loaded += new RoutedEventHandler(ModifyEncryptedLinkWindow_Loaded);
      Unloaded += new RoutedEventHandler(ModifyEncryptedLinkWindow_Unloaded);
    }

    private void ModifyEncryptedLinkWindow_Unloaded(object sender, RoutedEventArgs e) {
      UserSessionLogger.Instance.ResetMetric(ExtendedMetricsType.ExtendedMetrics_v2_SSEL_Modify_ModifiedDate);
      UserSessionLogger.Instance.ResetMetric(ExtendedMetricsType.ExtendedMetrics_v2_SSEL_Modify_ModifiedDownloadCount);
    }

    void ModifyEncryptedLinkWindow_Loaded(object sender, RoutedEventArgs e) {
      MainGrid.Focusable = true;
      MainGrid.Focus();

      ModifyEncryptedLinkViewModel model = this.DataContext as ModifyEncryptedLinkViewModel;

      if (model == null) {
        return;
      }

      model.CloseDialog = close;
    }

    public void ForceUpdate() {
      ModifyEncryptedLinkViewModel model = this.DataContext as ModifyEncryptedLinkViewModel;

      if (model != null) {
        try {
          expireBox.SetValueManually(int.Parse(model.ExpireDays));
          downloadLimitBox.SetValueManually(int.Parse(model.DownloadCount));
        } catch {
          expireBox.SetValueManually(model.ExpireDaysDefault);
          downloadLimitBox.SetValueManually(model.DownloadCountDefault);
        }
      }
    }

    private void close(bool val) {
      HostWindow.ReportBlockingDialogResultAndClose(val ? ModalDialogResult.Yes : ModalDialogResult.No);
      if (this.Closed != null) {
        this.Closed(false);
      }
    }

    void _this_KeyDown(object sender, KeyEventArgs e) {
      if (e.Key == Key.Escape) {
        e.Handled = true;
      close(false);
      }
    }

    private void expireBox_MaximumHit(object sender, EventArgs e) {
      var model = this.DataContext as ModifyEncryptedLinkViewModel;

      model?.ExpireMaximumHitCommand.Execute(this);
    }

    private void expireBox_MinimumHit(object sender, EventArgs e) {
      var model = this.DataContext as ModifyEncryptedLinkViewModel;

      model?.ExpireMinimumHitCommand.Execute(this);
    }

    private void downloadLimitBox_MaximumHit(object sender, EventArgs e) {
      var model = this.DataContext as ModifyEncryptedLinkViewModel;

      model?.DownloadMaximumHitCommand.Execute(this);
    }

    private void downloadLimitBox_MinimumHit(object sender, EventArgs e) {
      var model = this.DataContext as ModifyEncryptedLinkViewModel;

      model?.DownloadMinimumHitCommand.Execute(this);
    }

    #region IDialogUserControl Members

    public IDialogHostWindow HostWindow { get; set; }

    public void Close(bool blocking) {
      this.HostWindow.CloseWithoutReportingNonblockingDialogResult();
      if (this.Closed != null) {
        this.Closed(blocking);
      }
    }

    public bool CanClose() {
      return false;
    }

    public event Action<bool> Closed;

    private void DoneBtn_Click(object sender, RoutedEventArgs e) {
    }

    private void CanceWinButton_Click(object sender, RoutedEventArgs e) {
        close(false);
    }

    #endregion

    public int IsTopAligned() {
      return -1;
    }

    private void ExpirationIsUnlimitedTextBlock_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        this.enableExpirationCheckBox.IsChecked = true;
    }
  }
}
