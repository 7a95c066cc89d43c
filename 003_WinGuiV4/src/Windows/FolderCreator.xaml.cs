/*
 * Hosts a folder-name prompt as a dialog control: it rejects an empty name with an error box,
 * otherwise reports Yes to the host window, while the cancel button and Escape report Exit.
 * Reporting goes through the host first, then raises Closed with false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
  /// <summary>
  /// Interaction logic for FolderCreator.xaml
  /// </summary>
  public partial class FolderCreator : UserControl, IDialogUserControl
  {
    public FolderCreator()
    {
      InitializeComponent();
      this.Loaded += FolderCreator_Loaded;
    }

    private void FolderCreator_Loaded(object sender, RoutedEventArgs e)
    {
      Keyboard.Focus(newFolderBox);
    }

    private async void Button_Click_1(object sender, RoutedEventArgs e)
    {
      if (string.IsNullOrEmpty(newFolderBox.Text))
      {
        // The dialog stays open after the error so the user can type a name.
        await MessageBoxShows.ShowUnknownErrorDialogAsync(Properties.Resources.FolderCreator_FolderNameCanNotBeEmpty, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error,false);
        return;
      }
      CloseTheDialog(ModalDialogResult.Yes);
    }

    public void CloseTheDialog(ModalDialogResult res)
    {
      HostWindow.ReportBlockingDialogResultAndClose(res);
      Closed?.Invoke(false);
    }

    public IDialogHostWindow HostWindow { get; set; }

    public void Close(bool blocking)
    {
      // Used when the host closes the dialog itself; no result is reported, only Closed with the
      // given flag.
      HostWindow.CloseWithoutReportingNonblockingDialogResult();
      Closed?.Invoke(blocking);
    }

    public bool CanClose()
    {
      return false;
    }

    public event Action<bool> Closed;

    private void Button_Click(object sender, RoutedEventArgs e)
    {
      CloseTheDialog(ModalDialogResult.Exit);
    }

    private void _this_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Escape)
      {
        e.Handled = true;
        CloseTheDialog(ModalDialogResult.Exit);
      }
      else
      {
        if (e.Key == Key.Return)
        {
          // Text normally reaches its binding on focus loss, so it is pushed now before Enter runs
          // the same check as the OK button.
          var bindingExpression = newFolderBox.GetBindingExpression(TextBox.TextProperty);
          if (bindingExpression != null)
          {
            bindingExpression.UpdateSource();
          }

          e.Handled = true;
          Button_Click_1(sender, e);
        }
      }
    }

    public int IsTopAligned()
    {
      return 30;
    }
  }
}
