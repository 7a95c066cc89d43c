/*
 * Hosts the tutorial window and keeps its image slider in step with the tutorial view model. On
 * load the slider takes the view model's images and starts; arrow keys and the page buttons move
 * the slider and set the model's page. Closing is two-phase: the first Close is cancelled while
 * closeStoryboard plays, and the storyboard's Completed handler sets closeCompleted and closes
 * again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for ZenlavoTwoTutorial.xaml
    /// </summary>
    public partial class ZenlavoTwoTutorial : Window
    {
        /// <summary>
        /// Set only once the close animation has finished, so the second Close is let through by
        /// Window_Closing.
        /// </summary>
        bool closeCompleted;

        public ZenlavoTwoTutorial()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(DrmTutorial_Loaded);
        }

        void DrmTutorial_Loaded(object sender, RoutedEventArgs e)
        {
            // With another DataContext the slider keeps whatever images it already has and is
            // still started.
            if (this.DataContext is ZenlavoTwoTutorialViewModel)
                slider.Images = (this.DataContext as ZenlavoTwoTutorialViewModel).Images;

            slider.Start();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                closeWindow();
            }
            else if (e.Key == Key.Left)
            {
                // The slider and the view model are stepped separately; the model clamps its page,
                // while the slider's own bounds are handled by the slider.
                slider.Step(false);
                var tTVM = this.DataContext as ZenlavoTwoTutorialViewModel;

                if (tTVM != null)
                    tTVM.PrevCommand.Execute(null);
            }
            else if (e.Key == Key.Right)
            {
                slider.Step(true);
                var tTVM = this.DataContext as ZenlavoTwoTutorialViewModel;

                if (tTVM != null)
                    tTVM.NextCommand.Execute(null);
            }
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                try
                {
                    // DragMove throws InvalidOperationException when the left button is no longer
                    // down; that case is ignored.
                    DragMove();
                }
                catch (InvalidOperationException)
                { }
            }
        }

        private void InstallDrmBtn_Click(object sender, RoutedEventArgs e)
        {
            closeWindow();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            closeWindow();
        }

        private void closeWindow()
        {
            try
            {
                // Any exception from Close is swallowed, so Escape and the close buttons never
                // raise one.
                Close();
            }
            catch (Exception)
            { }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Steps only the slider; the view model's OnPage is left as is.
            slider.Step(true);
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

        private void goToPage(int pageNum)
        {
            // Setting OnPage after moving the slider lets the model update its auxiliary image and
            // apply its clamp.
            slider.GoToPage(pageNum);
            if (this.DataContext is ZenlavoTwoTutorialViewModel)
                (this.DataContext as ZenlavoTwoTutorialViewModel).OnPage = pageNum;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Without a closeStoryboard resource the close goes ahead at once.
            if (!closeCompleted)
            {
                var closeStoryboard = this.Resources["closeStoryboard"] as Storyboard;
                if (closeStoryboard != null)
                {
                    closeStoryboard.Begin();
                    // Cancelling keeps the window open while the animation plays.
                    e.Cancel = true;
                }
            }
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            closeCompleted = true;
            // This Close re-enters Window_Closing with closeCompleted set, so it is not cancelled
            // again.
            Close();
        }
    }
}
