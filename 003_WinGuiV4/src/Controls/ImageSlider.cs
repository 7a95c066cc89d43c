using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// The tutorials' picture slider: Start shows the first of Images, Step(true/false) steps to the
    /// next/previous picture and GoToPage jumps to one.
    /// </summary>
    public class ImageSlider : UserControl
    {
        private readonly Image image;
        private int page;

        public ImageSlider()
        {
            this.image = new Image { Stretch = Stretch.None };
            this.Content = this.image;
        }

        public List<SliderImage> Images { get; set; }

        public void Start()
        {
            this.GoToPage(0);
        }

        public void Step(bool forward)
        {
            this.GoToPage(forward ? this.page + 1 : this.page - 1);
        }

        public void GoToPage(int pageNum)
        {
            if (this.Images == null || pageNum < 0 || pageNum >= this.Images.Count)
                return;
            this.page = pageNum;
            this.image.Source = new BitmapImage(new Uri(this.Images[pageNum].Path));
        }
    }
}
