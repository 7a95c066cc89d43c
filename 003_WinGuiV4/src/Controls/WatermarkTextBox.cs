using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// A text box wrapped in a control: the dialogs reach the inner box as ContentTextBox and widen
    /// InnerElementPadding by the width of a label laid over the start of the box.
    /// </summary>
    public class WatermarkTextBox : UserControl
    {
        public WatermarkTextBox()
        {
            this.ContentTextBox = new TextBox();
            this.ContentTextBox.Padding = this.InnerElementPadding;
            this.ContentTextBox.TextChanged += (sender, e) =>
            {
                this.Text = this.ContentTextBox.Text;
                this.TextboxContentChanged?.Invoke(this, e);
            };
            this.Content = this.ContentTextBox;
        }

        public TextBox ContentTextBox { get; private set; }

        public event TextChangedEventHandler TextboxContentChanged;

        public Thickness InnerElementPadding
        {
            get { return (Thickness) GetValue(InnerElementPaddingProperty); }
            set { SetValue(InnerElementPaddingProperty, value); }
        }

        public static readonly DependencyProperty InnerElementPaddingProperty = DependencyProperty.Register(
            "InnerElementPadding", typeof (Thickness), typeof (WatermarkTextBox),
            new PropertyMetadata(new Thickness(0), (d, e) => ((WatermarkTextBox) d).ContentTextBox.Padding = (Thickness) e.NewValue));

        /// <summary>The text of the inner box (binds two-way).</summary>
        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof (string), typeof (WatermarkTextBox),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
            {
                var box = ((WatermarkTextBox) d).ContentTextBox;
                if (box.Text != (string) e.NewValue)
                    box.Text = (string) e.NewValue;
            }));

        /// <summary>False marks the content as not accepted (a red border), as the dialog checks it.</summary>
        public bool IsValid
        {
            get { return (bool) GetValue(IsValidProperty); }
            set { SetValue(IsValidProperty, value); }
        }

        public static readonly DependencyProperty IsValidProperty = DependencyProperty.Register(
            "IsValid", typeof (bool), typeof (WatermarkTextBox),
            new PropertyMetadata(true, (d, e) =>
            {
                var box = ((WatermarkTextBox) d).ContentTextBox;
                if ((bool) e.NewValue)
                    box.ClearValue(Control.BorderBrushProperty);
                else
                    box.BorderBrush = Brushes.Red;
            }));
    }
}
