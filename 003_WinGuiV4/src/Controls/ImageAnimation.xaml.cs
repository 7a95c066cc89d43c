/*
 * Plays a frame-by-frame image animation inside a WPF user control by swapping the bound
 * InnerImage on a DispatcherTimer. Subclasses supply the frames through LoadImages, which fills
 * the shared imagesNow list from application pack resources. The base class calls it on Loaded and
 * starts the timer, then on Unloaded stops the timer and drops the list. Each tick advances
 * frameCtr through the list, optionally playing a one-time lead-in of PreAnimationFrameLength
 * frames before looping the rest. SliderImage is a separate name and path pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WinGuiV4.Utilities;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.IO;

namespace WinGuiV4.Controls
{
    public abstract partial class ImageAnimation : UserControl
    {
        /// <summary>
        /// Defaults to false with a length of 0; when true, frames 0 to PreAnimationFrameLength - 1
        /// are shown only on the first pass.
        /// </summary>
        public static readonly DependencyProperty HasPreAnimationProperty =
            DependencyProperty.Register("HasPreAnimation", typeof(Boolean), typeof(ImageAnimation), new PropertyMetadata(false));
        public static readonly DependencyProperty PreAnimationFrameLengthProperty =
            DependencyProperty.Register("PreAnimationFrameLength", typeof(Int32), typeof(ImageAnimation), new PropertyMetadata(0));
        public static readonly DependencyProperty InnerImageProperty =
            DependencyProperty.Register("InnerImage", typeof(BitmapImage), typeof(ImageAnimation), new PropertyMetadata(null));
        /// <summary>
        /// Defaults to 30 and sets the timer interval once, on Loaded.
        /// </summary>
        public static readonly DependencyProperty FramePerSecProperty =
            DependencyProperty.Register("FramePerSec", typeof(Int32), typeof(ImageAnimation), new PropertyMetadata(30));
        public static readonly DependencyProperty IsLoopingProperty =
            DependencyProperty.Register("IsLooping", typeof(Boolean), typeof(ImageAnimation), new PropertyMetadata(true));

        /// <summary>
        /// Index of the first frame shown after Loaded; ForceReloadImages ignores it and restarts
        /// at 0.
        /// </summary>
        public static readonly DependencyProperty StartingImageOffsetProperty =
            DependencyProperty.Register("StartingImageOffset", typeof(Int32), typeof(ImageAnimation), new PropertyMetadata(0));

        public Boolean HasPreAnimation
        {
            get { return (Boolean)this.GetValue(HasPreAnimationProperty); }
            set { this.SetValue(HasPreAnimationProperty, value); }
        }

        public Int32 PreAnimationFrameLength
        {
            get { return (Int32)this.GetValue(PreAnimationFrameLengthProperty); }
            set { this.SetValue(PreAnimationFrameLengthProperty, value); }
        }

        public BitmapImage InnerImage
        {
            get { return (BitmapImage)this.GetValue(InnerImageProperty); }
            set { this.SetValue(InnerImageProperty, value); }
        }

        public Int32 FramePerSec
        {
            get { return (Int32)this.GetValue(FramePerSecProperty); }
            set { this.SetValue(FramePerSecProperty, value); }
        }

        public String[] Images { get; set; }

        public Boolean IsLooping
        {
            get { return (Boolean)this.GetValue(IsLoopingProperty); }
            set { this.SetValue(IsLoopingProperty, value); }
        }

        public Int32 StartingImageOffset
        {
            get { return (Int32)this.GetValue(StartingImageOffsetProperty); }
            set { this.SetValue(StartingImageOffsetProperty, value); }
        }

        /// <summary>
        /// Filled by LoadImages and read by timer_Tick; it is null before the first load and after
        /// Unloaded, and the tick treats that as nothing to show.
        /// </summary>
        protected List<BitmapImage> imagesNow;

        DispatcherTimer timer;
        Int32 frameCtr;
        /// <summary>
        /// Starts true and is only ever set to false, so the lead-in plays once per control
        /// instance, across reloads too.
        /// </summary>
        Boolean inPreAnim = true;
        /// <summary>
        /// Implementations must assign imagesNow; leaving it null or empty turns every tick into a
        /// no-op.
        /// </summary>
        protected abstract void LoadImages();

        protected ImageAnimation()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(ImageAnimation_Loaded);
            this.Unloaded += new RoutedEventHandler(ImageAnimation_Unloaded);
        }

        private void ImageAnimation_Unloaded(Object sender, RoutedEventArgs e)
        {
            if (App.IsDesignTime)
                return;
            if (timer != null)
            {
                // Unhooking and stopping before discarding means no further tick fires for this
                // control; a later Loaded builds a new timer.
                timer.Tick -= timer_Tick;
                timer.Stop();
                timer = null;
            }
            if (imagesNow != null && imagesNow.Count > 0)
                imagesNow.Clear();
            imagesNow = null;
        }

        private void ImageAnimation_Loaded(Object sender, RoutedEventArgs e)
        {
            LoadImages();
            frameCtr = StartingImageOffset;
            timer = new DispatcherTimer(DispatcherPriority.Normal); ;
            // Integer division, so 30 fps gives 1000 / 30 = 33 ms.
            timer.Interval = TimeSpan.FromMilliseconds(1000 / FramePerSec);
            timer.Tick += timer_Tick;
            timer.Start();
        }

        /// <summary>
        /// Stops the timer, rebuilds the frames through LoadImages and restarts at frame 0; if the
        /// control was never loaded the timer is null and only the frames are rebuilt.
        /// </summary>
        public void ForceReloadImages()
        {
            if (timer != null) timer.Stop();
            LoadImages();
            frameCtr = 0;
            if (timer != null) timer.Start();
        }

        private void timer_Tick(Object sender, EventArgs e)
        {
            if (imagesNow == null) return;
            if (imagesNow.Count == 0) return;
            // Example with 38 frames and a length of 10: ticks show frames 0 to 9, and after frame
            // 9 frameCtr reaches 10, which ends the lead-in.
            if (HasPreAnimation)
            {
                if (inPreAnim)
                {
                    InnerImage = imagesNow[frameCtr++];
                    if (frameCtr >= PreAnimationFrameLength)
                    {
                        inPreAnim = false;
                    }
                }
                else
                {
                    // Continuing that example, frames 10 to 37 are shown, then the modulo gives 0,
                    // which is replaced by 11, so later loops cycle over frames 11 to 37.
                    InnerImage = imagesNow[frameCtr++];
                    frameCtr = frameCtr % imagesNow.Count;
                    if (frameCtr == 0)
                    {
                        frameCtr = PreAnimationFrameLength + 1;
                    }
                }
            }
            else
            {
                // Plain loop: with 13 frames the counter runs from 0 to 12 and the modulo wraps it
                // back to 0.
                InnerImage = imagesNow[frameCtr++];
                frameCtr = frameCtr % imagesNow.Count;
            }

        }



    }

    public class MigratingImageAnimation : ImageAnimation
    {
        protected override void LoadImages()
        {
            List<String> images = new List<String>();
            for (int i = 0; i < 38; i++)
            {
                // Builds 38 pack URIs numbered 0 to 37, each file name formed by i.ZeroesUp(2).
                images.Add("pack://application:,,,/Images/Sequence/" + i.ZeroesUp(2) + ".png");
            }
            this.Images = images.ToArray();
            imagesNow = new List<BitmapImage>();
            for (int i = 0; i < Images.Length; i++)
            {
                BitmapImage b = new BitmapImage();
                b.BeginInit();
                // OnLoad decodes the whole image during EndInit, so the bitmap no longer depends
                // on the resource stream afterwards.
                b.CacheOption = BitmapCacheOption.OnLoad;
                System.Windows.Resources.StreamResourceInfo sr = Application.GetResourceStream(new Uri(Images[i]));
                if (sr != null)
                    b.StreamSource = sr.Stream;
                b.EndInit();
                imagesNow.Add(b);
            }
        }


    }

    public class LoadingImageAnimation : ImageAnimation
    {
        protected override void LoadImages()
        {
            // Returning here leaves imagesNow null, so in the designer the timer still runs but
            // shows nothing.
            if (App.IsDesignTime)
                return;
            List<String> images = new List<String>();
            for (int i = 0; i < 13; i++)
            {
                // The same scheme as the other sequence, with 13 frames numbered 0 to 12 from a
                // different resource folder.
                images.Add("pack://application:,,,/Images/MacLoadingSequence/" + i.ZeroesUp(2) + ".png");
            }
            this.Images = images.ToArray();
            imagesNow = new List<BitmapImage>();
            for (int i = 0; i < Images.Length; i++)
            {
                BitmapImage b = new BitmapImage();
                b.BeginInit();
                b.CacheOption = BitmapCacheOption.OnLoad;
                System.Windows.Resources.StreamResourceInfo sr = Application.GetResourceStream(new Uri(Images[i]));
                if (sr != null)
                    b.StreamSource = sr.Stream;
                b.EndInit();
                imagesNow.Add(b);
            }
        }

    }

    /// <summary>
    /// Plain holder that pairs a display name with an image path.
    /// </summary>
    public class SliderImage
    {
        public String Name { get; set; }
        public String Path { get; set; }

        public SliderImage(String name, String path)
        {
            this.Name = name; this.Path = path;
        }
    }

}
