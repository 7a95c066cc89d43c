/*
 * Code-behind for a four-page tutorial window built around a slider. When loaded, it passes the
 * view model's images to the slider, registers a close callback on the view model, and starts the
 * slider. Page buttons, arrow keys and Escape drive the slider, the view model or closing. A close
 * request first plays a closing animation and is cancelled until closeCompleted allows the second,
 * real close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.ViewModel;
using System.Windows.Media.Animation;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for MayTutorial.xaml
    /// </summary>
    public partial class MayTutorial : Window
    {
        public MayTutorial()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MayTutorial_Loaded);
        }

        void MayTutorial_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model setup is skipped when DataContext is another type, but the slider is
            // still started.
            if (this.DataContext is MayTutorialViewModel)
            {
                slider.Images = (this.DataContext as MayTutorialViewModel).Images;
                (this.DataContext as MayTutorialViewModel).CloseDialog = () =>
                {
                    closeWindow();
                };

            }
            slider.Start();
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
        /// Pages run from 0, so the fourth button maps to page 3.
        /// </summary>
        private void fourth_Click(object sender, RoutedEventArgs e)
        {
            goToPage(3);
        }

      

       
        /// <summary>
        /// False until Storyboard_Completed has run. While it is false, a close request starts the
        /// animation instead of closing.
        /// </summary>
        bool closeCompleted;
      

        /// <summary>
        /// Setting the flag before Close lets this second close pass the Closing handler instead of
        /// restarting the animation.
        /// </summary>
        private void Storyboard_Completed(object sender, EventArgs e)
        {
            this.closeCompleted = true;
            this.Close();
        }

        /// <summary>
        /// Without a closeStoryboard resource, nothing cancels the close and the window shuts
        /// immediately. Otherwise the first close only begins the animation.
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

        /// <summary>
        /// Keeps OnPage equal to the slider's page, for example 3 after the fourth button is
        /// clicked.
        /// </summary>
        private void goToPage(int pageNum)
        {
            slider.GoToPage(pageNum);
            if (this.DataContext is MayTutorialViewModel)
            {
                (this.DataContext as MayTutorialViewModel).OnPage = pageNum;
            }
        }

        /// <summary>
        /// Swallows any exception from Close, so Escape and the view model callback never surface
        /// one.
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

        /// <summary>
        /// Escape returns at once. Each arrow key steps the slider and then runs the matching view
        /// model command, so the two stay in step.
        /// </summary>
        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                closeWindow();
                return;
            }

            if (e.Key == Key.Left)
            {
                slider.Step(false);
                MayTutorialViewModel vm = this.DataContext as MayTutorialViewModel;
                if (vm != null)
                {
                    vm.PrevCommand.Execute(null);
                }
            }
            else if (e.Key == Key.Right)
            {
                slider.Step(true);
                MayTutorialViewModel vm = this.DataContext as MayTutorialViewModel;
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
                catch (InvalidOperationException) { }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Steps only the slider forward, without running NextCommand.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            slider.Step(true);
        }
    }
}
