/*
 * Runs a looping storyboard from this control's resources, made of two keyframe animations that
 * the code fills in itself. The constructor loads the XAML first, then adds the keyframes, then
 * starts the storyboard. From then on the storyboard stops whenever the control is hidden and
 * restarts when it is shown again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// Interaction logic for WaitingIcon.xaml
    /// </summary>
    public partial class WaitingIcon : UserControl
    {
        public WaitingIcon()
        {
            InitializeComponent();
            InitWaitingAnimation();
            waitingIcon.Begin();
        }

        private Storyboard waitingIcon { get { return (Storyboard)this.Resources["waitingIcon"]; } }

        public void InitWaitingAnimation()
        {
            var opacityAnimation = waitingIcon.Children[0] as DoubleAnimationUsingKeyFrames;
            for (int i = 0; i < 12; i++)
            {
                // Adds twelve discrete steps of 30 (0 to 330), evenly spaced over the duration;
                // for example, i = 3 sets 90 at 25%.
                opacityAnimation.KeyFrames.Add(new DiscreteDoubleKeyFrame(i * 30.0, KeyTime.FromPercent(i / 12f)));
            }
            var scaleAnimation = waitingIcon.Children[1] as DoubleAnimationUsingKeyFrames;
            for (int i = 0; i < 24; i++)
            {
                // Adds twenty-four discrete steps alternating 1 and 0.98; for example, i = 1 sets
                // 0.98 at 1/24 of the duration.
                scaleAnimation.KeyFrames.Add(new DiscreteDoubleKeyFrame(i % 2 == 0 ? 1 : 0.98, KeyTime.FromPercent(i / 24f)));
            }
            // The constructor has already begun the storyboard, so this handler only stops or
            // restarts it as visibility changes.
            IsVisibleChanged += (a, b) =>
            {
                if (!IsVisible)
                {
                    waitingIcon.Stop();
                }
                else
                {
                    waitingIcon.Begin();
                }
            };
        }
    }
}
