/*
 * Code-behind for a six-page tutorial window that shows the view model's images in a slider. When
 * loaded, it hands those images to the slider, lets the view model close the window through a
 * callback, and starts the slider. Page buttons, arrow keys and a next button move the slider, and
 * the first two also update the view model's page or commands. Every close goes through an
 * animation: the first request is cancelled while closeStoryboard plays, and Storyboard_Completed
 * then closes for real.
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
    /// Interaction logic for SselTutorial.xaml
    /// </summary>
    public partial class SselTutorial : Window
    {
        public SselTutorial()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(SselTutorial_Loaded);
        }

        void SselTutorial_Loaded(object sender, RoutedEventArgs e)
        {
            // When DataContext is not this view model, the images and close callback are not set,
            // but the slider still starts.
            if (this.DataContext is SselTutorialViewModel)
            {
                slider.Images = (this.DataContext as SselTutorialViewModel).Images;
                (this.DataContext as SselTutorialViewModel).CloseDialog = () =>
                {
                    closeWindow();
                };

            }
            slider.Start();
        }

        /// <summary>
        /// Escape closes and returns early. Left and Right step the slider and then run PrevCommand
        /// or NextCommand, so the view model follows the slider.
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
                SselTutorialViewModel vm = this.DataContext as SselTutorialViewModel;
                if (vm != null)
                {
                    vm.PrevCommand.Execute(null);
                }
            }
            else if (e.Key == Key.Right)
            {
                slider.Step(true);
                SselTutorialViewModel vm = this.DataContext as SselTutorialViewModel;
                if (vm != null)
                {
                    vm.NextCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Exceptions from Close are caught and dropped, so callers need no handling.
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
        /// A missing closeStoryboard resource lets the close go ahead at once. Otherwise the close
        /// is cancelled and the animation begins.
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
         /// Set only by Storyboard_Completed. It is what lets the second close through.
         /// </summary>
         bool closeCompleted;

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            // Set before Close so that Closing sees true and does not cancel and replay the
            // animation.
            this.closeCompleted = true;
            this.Close();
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

        private void fourth_Click(object sender, RoutedEventArgs e)
        {
            goToPage(3);
        }

        private void fifth_Click(object sender, RoutedEventArgs e)
        {
            goToPage(4);
        }

        private void sixth_Click(object sender, RoutedEventArgs e)
        {
            goToPage(5);
        }

        /// <summary>
        /// Zero-based: the sixth button yields 5. The slider moves first, and then OnPage records
        /// the same page.
        /// </summary>
        private void goToPage(int pageNum)
        {
            slider.GoToPage(pageNum);
            if (this.DataContext is SselTutorialViewModel)
            {
                (this.DataContext as SselTutorialViewModel).OnPage = pageNum;
            }
        }

        /// <summary>
        /// Moves only the slider forward; the view model's NextCommand is not run.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            slider.Step(true);
        }

        /// <summary>
        /// This button closes through the same animated path as Escape.
        /// </summary>
        private void startUsingZenlavoBtn_Click(object sender, RoutedEventArgs e)
        {
            closeWindow();
        }
    }
}
