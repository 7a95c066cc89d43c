/*
 * Code-behind for a three-page tutorial window that drives a slider control and keeps its view
 * model's page in step. On load it hands the slider the view model's images, gives the view model
 * a callback that closes the window, and starts the slider. Page buttons and arrow keys move the
 * slider and update the view model, and Escape closes. Closing is two-phase: the first request
 * plays a closing animation and cancels, and the real close happens only after closeCompleted is
 * set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for MayNonFreeTutorial.xaml
    /// </summary>
    public partial class MayNonFreeTutorial : Window
    {
        public MayNonFreeTutorial()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MayNonFreeTutorial_Loaded);
        }

        void MayNonFreeTutorial_Loaded(object sender, RoutedEventArgs e)
        {
            // Without this view model as DataContext, the slider still starts but receives no
            // images or close callback from here.
            if (this.DataContext is MayNonFreeTutorialViewModel)
            {
                slider.Images = (this.DataContext as MayNonFreeTutorialViewModel).Images;
                (this.DataContext as MayNonFreeTutorialViewModel).CloseDialog = () => 
                {
                    closeWindow();
                };

            }
            slider.Start();
        }

        

        /// <summary>
        /// Any exception from Close is swallowed, so both Escape and the view model's close
        /// callback can call this without handling errors.
        /// </summary>
        private void closeWindow()
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }

        private void first_Click(object sender, RoutedEventArgs e)
        {
            goToPage(0);
        }

        private void second_Click(object sender, RoutedEventArgs e)
        {
            goToPage(1);
        }

        private void third_Click(object sender, RoutedEventArgs e)
        {
            goToPage(2);
        }

        /// <summary>
        /// Pages are zero-based, so the second button gives 1. The slider moves first, and then
        /// OnPage is set to the same number so the view model matches what is shown.
        /// </summary>
        private void goToPage(int pageNum)
        {
            slider.GoToPage(pageNum);
            if (this.DataContext is MayNonFreeTutorialViewModel)
            {
                (this.DataContext as MayNonFreeTutorialViewModel).OnPage = pageNum;
            }

        }

        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                closeWindow();
                return;
            }

            // Left steps the slider back and runs PrevCommand, and Right steps forward and runs
            // NextCommand, so the picture and the view model move together. Other keys do nothing.
            if (e.Key == Key.Left)
            {
                slider.Step(false);
                MayNonFreeTutorialViewModel vm = this.DataContext as MayNonFreeTutorialViewModel;
                if (vm != null)
                {
                    vm.PrevCommand.Execute(null);
                }
            }
            else if (e.Key == Key.Right)
            {
                slider.Step(true);
                MayNonFreeTutorialViewModel vm = this.DataContext as MayNonFreeTutorialViewModel;
                if (vm != null)
                {
                    vm.NextCommand.Execute(null);
                }
            }

        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                try
                {
                    this.DragMove();
                }
                catch (InvalidOperationException) {}
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Advances only the slider; the view model's NextCommand is not run here.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            slider.Step(true);
        }


        /// <summary>
        /// Stays false until Storyboard_Completed runs, and gates whether Closing is cancelled.
        /// </summary>
        bool closeCompleted;

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            // The flag must be set before Close, or Closing would cancel again and restart the
            // animation without end.
            this.closeCompleted = true;
            this.Close();
        }

        /// <summary>
        /// Example: Escape calls Close; the flag is false, so the storyboard begins and the close
        /// is cancelled; later Storyboard_Completed sets the flag and calls Close, which now goes
        /// through. With no closeStoryboard resource, the window closes at once.
        /// </summary>
        private void _this_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.closeCompleted)
            {
                Storyboard closeStoryboard = this.Resources["closeStoryboard"] as Storyboard;
                if (closeStoryboard != null)
                {
                    closeStoryboard.Begin();
                    e.Cancel = true;
                }
            }
        }
    }
}
