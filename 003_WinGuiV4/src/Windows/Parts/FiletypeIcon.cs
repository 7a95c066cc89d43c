using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace WinGuiV4.Windows.Parts
{
    /// <summary>
    /// The icon of a file in a list: the file's image (FileImage of its data context) over the name of its type;
    /// OverlayVisible shows a frame over it.
    /// </summary>
    public class FiletypeIcon : UserControl
    {
        private readonly TextBlock typeText = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, FontSize = 8 };
        private readonly Border overlay = new Border { BorderThickness = new Thickness(1), BorderBrush = System.Windows.Media.Brushes.Gray, Visibility = Visibility.Collapsed };

        public FiletypeIcon()
        {
            var image = new Image();
            image.SetBinding(Image.SourceProperty, new Binding("FileImage"));
            var grid = new Grid();
            grid.Children.Add(typeText);
            grid.Children.Add(image);
            grid.Children.Add(overlay);
            Content = grid;
        }

        public string FileType
        {
            get { return typeText.Text; }
            set { typeText.Text = value?.ToUpperInvariant(); }
        }

        public bool OverlayVisible
        {
            get { return overlay.Visibility == Visibility.Visible; }
            set { overlay.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }
}
