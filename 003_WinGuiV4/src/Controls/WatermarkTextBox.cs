using System.Windows;
using System.Windows.Controls;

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
            this.ContentTextBox.TextChanged += (sender, e) => this.TextboxContentChanged?.Invoke(this, e);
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
    }
}
