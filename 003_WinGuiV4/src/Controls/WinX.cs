using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// The small close ("X") button of the popups, the light counterpart of WinDarkX.
    /// </summary>
    public class WinX : Button
    {
        public WinX()
        {
            Grid glyph = new Grid { Width = 10, Height = 10 };
            glyph.Children.Add(new Path { Data = Geometry.Parse("M0,0 L10,10"), Stroke = Brushes.Gray, StrokeThickness = 1.5 });
            glyph.Children.Add(new Path { Data = Geometry.Parse("M10,0 L0,10"), Stroke = Brushes.Gray, StrokeThickness = 1.5 });
            Content = glyph;
        }
    }
}
