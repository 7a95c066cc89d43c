/*
 * Drives a tutorial window whose slider shows images supplied by a DrmTutorialViewModel in the
 * DataContext, moved by arrow keys, a next button or three page buttons. Arrow keys and page
 * buttons also update the view model so its page state follows the slider. Every close path goes
 * through Window_Closing, which cancels the first close to play a fade storyboard and lets the
 * second close through once Storyboard_Completed has set closeCompleted.
 */
namespace WinGuiV4.Windows
{
  public partial class DrmTutorial : System.Windows.Window
  {
    public DrmTutorial()
    {
      InitializeComponent();
      this.Loaded += DrmTutorial_Loaded;
    }

    private void DrmTutorial_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
      // Images are handed over only when the DataContext is the tutorial view model, but the
      // slider is started either way.
      if (DataContext is WinGuiV4.ViewModel.DrmTutorialViewModel)
      {
        slider.Images = (DataContext as WinGuiV4.ViewModel.DrmTutorialViewModel).Images;
      }
      slider.Start();
    }

    private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
      if (e.Key == System.Windows.Input.Key.Escape)
      {
        closeWindow();
      }
      else
      {
        if (e.Key == System.Windows.Input.Key.Left)
        {
            // The slider moves first, then PrevCommand runs, so both step back together; without a
            // view model only the slider moves.
            slider.Step(false);
          var vm = DataContext as WinGuiV4.ViewModel.DrmTutorialViewModel;
          if (vm != null)
           vm.PrevCommand.Execute(null);
        }
        else if (e.Key == System.Windows.Input.Key.Right)
        {
          slider.Step(true);
          var vm = DataContext as WinGuiV4.ViewModel.DrmTutorialViewModel;
          if (vm != null)
            vm.NextCommand.Execute(null);
        }
      }
    }

    private void Border_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
        try
        {
          // DragMove throws InvalidOperationException when the left button is no longer pressed,
          // so that case is ignored.
          this.DragMove();
        }
        catch (System.InvalidOperationException)
        {
        }
    }

    private void InstallDrmBtn_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      (DataContext as WinGuiV4.ViewModel.DrmTutorialViewModel).ShouldInitDrm = true;
      closeWindow();
    }

    private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      closeWindow();
    }

    private void closeWindow()
    {
      try
      {
        // Any exception from Close is swallowed, so callers of closeWindow do not fail when the
        // window cannot close.
        this.Close();
      }
      catch (System.Exception)
      {
      }
    }

    private void Button_Click_1(object sender, System.Windows.RoutedEventArgs e)
    {
        // Steps only the slider; unlike the Right arrow key, the view model is not told.
        slider.Step(true);
    }

    private void first_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      goToPage(0);
    }

    private void second_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      goToPage(1);
    }

    private void third_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      goToPage(2);
    }

    private void goToPage(int pageNum)
    {
      slider.GoToPage(pageNum);
        if(DataContext is WinGuiV4.ViewModel.DrmTutorialViewModel)
        {
            (DataContext as WinGuiV4.ViewModel.DrmTutorialViewModel).OnPage = pageNum;
        }
    }

    /// <summary>
    /// Starts false so the first close becomes a fade; it is set true only when the fade ends.
    /// </summary>
    private bool closeCompleted = false;

    private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (!closeCompleted)
      {
        var closefadeStoryboard = this.Resources["closeStoryboard"] as System.Windows.Media.Animation.Storyboard;
        if (closefadeStoryboard != null)
        {
          closefadeStoryboard.Begin();
          e.Cancel = true;
        }
      }
    }

    private void Storyboard_Completed(object sender, System.EventArgs e)
    {
      closeCompleted = true;
      this.Close();
    }
  }
}
