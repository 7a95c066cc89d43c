using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// An editable combo box wrapped in a control: the inner box is ContentComboBox, its text is Value,
    /// and InnerElementPadding pads the text like WatermarkTextBox does.
    /// </summary>
    public class WatermarkComboBox : UserControl
    {
        public WatermarkComboBox()
        {
            this.ContentComboBox = new ComboBox { IsEditable = true };
            this.ContentComboBox.Padding = this.InnerElementPadding;
            this.ContentComboBox.SetBinding(ComboBox.TextProperty, new Binding("Value")
            {
                Source = this,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });
            this.Content = this.ContentComboBox;
        }

        public ComboBox ContentComboBox { get; private set; }

        public string Value
        {
            get { return (string) GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof (string), typeof (WatermarkComboBox),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public Thickness InnerElementPadding
        {
            get { return (Thickness) GetValue(InnerElementPaddingProperty); }
            set { SetValue(InnerElementPaddingProperty, value); }
        }

        public static readonly DependencyProperty InnerElementPaddingProperty = DependencyProperty.Register(
            "InnerElementPadding", typeof (Thickness), typeof (WatermarkComboBox),
            new PropertyMetadata(new Thickness(0), (d, e) => ((WatermarkComboBox) d).ContentComboBox.Padding = (Thickness) e.NewValue));
    }
}
