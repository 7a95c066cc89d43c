using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// The bubble of a coach mark: a short text in a box with an arrow on the side of ArrowDirection (top by default),
    /// placed by ArrowMargin, that points at the element the coach mark is about.
    /// </summary>
    public class CoachmarkContent : ContentControl
    {
        private readonly Polygon arrow;
        private readonly DockPanel panel;

        public CoachmarkContent(string text)
        {
            arrow = new Polygon { Fill = Brushes.White, Stroke = Brushes.Gray, HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top };
            var box = new Border
            {
                Background = Brushes.White,
                BorderBrush = Brushes.Gray,
                BorderThickness = new Thickness(1),
                Padding = new Thickness(10, 6, 10, 6),
                Child = new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap }
            };
            panel = new DockPanel { LastChildFill = true };
            panel.Children.Add(arrow);
            panel.Children.Add(box);
            Content = panel;
            ArrowDirection = PopupArrowDirection.Top;
        }

        public Thickness ArrowMargin
        {
            get { return arrow.Margin; }
            set { arrow.Margin = value; }
        }

        private PopupArrowDirection arrowDirection;
        public PopupArrowDirection ArrowDirection
        {
            get { return arrowDirection; }
            set
            {
                arrowDirection = value;
                switch (value)
                {
                    case PopupArrowDirection.Left:
                        DockPanel.SetDock(arrow, Dock.Left);
                        arrow.Points = new PointCollection { new Point(8, 0), new Point(0, 8), new Point(8, 16) };
                        break;
                    case PopupArrowDirection.Bottom:
                        DockPanel.SetDock(arrow, Dock.Bottom);
                        arrow.Points = new PointCollection { new Point(0, 0), new Point(8, 8), new Point(16, 0) };
                        break;
                    default:
                        DockPanel.SetDock(arrow, Dock.Top);
                        arrow.Points = new PointCollection { new Point(0, 8), new Point(8, 0), new Point(16, 8) };
                        break;
                }
            }
        }
    }
}
