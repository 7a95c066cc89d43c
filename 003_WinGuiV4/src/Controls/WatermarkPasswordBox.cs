using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// A password box with a hint laid over it while it is empty (HintText) and a second hint line
    /// below it (HintTextSecondary: the password rules the change-password form fills in), both drawn
    /// in HintForeground. The inner box is ContentPasswordBox.
    /// </summary>
    public class WatermarkPasswordBox : UserControl
    {
        private readonly TextBlock hint;

        public WatermarkPasswordBox()
        {
            this.ContentPasswordBox = new PasswordBox();
            this.hint = new TextBlock { IsHitTestVisible = false, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 4, 0) };
            this.hint.SetBinding(TextBlock.TextProperty, new Binding("HintText") { Source = this });
            this.hint.SetBinding(TextBlock.ForegroundProperty, new Binding("HintForeground") { Source = this });
            var secondary = new TextBlock { TextWrapping = TextWrapping.Wrap };
            secondary.SetBinding(TextBlock.TextProperty, new Binding("HintTextSecondary") { Source = this });
            secondary.SetBinding(TextBlock.ForegroundProperty, new Binding("HintForeground") { Source = this });

            this.ContentPasswordBox.PasswordChanged += (sender, e) =>
            {
                this.hint.Visibility = this.ContentPasswordBox.SecurePassword.Length == 0 ? Visibility.Visible : Visibility.Collapsed;
                this.PasswordContentChanged?.Invoke(this, e);
            };

            var box = new Grid();
            box.Children.Add(this.ContentPasswordBox);
            box.Children.Add(this.hint);
            var panel = new StackPanel();
            panel.Children.Add(box);
            panel.Children.Add(secondary);
            this.Content = panel;
        }

        public PasswordBox ContentPasswordBox { get; private set; }

        public event RoutedEventHandler PasswordContentChanged;

        public string HintText
        {
            get { return (string) GetValue(HintTextProperty); }
            set { SetValue(HintTextProperty, value); }
        }

        public static readonly DependencyProperty HintTextProperty = DependencyProperty.Register(
            "HintText", typeof (string), typeof (WatermarkPasswordBox),
            new PropertyMetadata(""));

        public string HintTextSecondary
        {
            get { return (string) GetValue(HintTextSecondaryProperty); }
            set { SetValue(HintTextSecondaryProperty, value); }
        }

        public static readonly DependencyProperty HintTextSecondaryProperty = DependencyProperty.Register(
            "HintTextSecondary", typeof (string), typeof (WatermarkPasswordBox),
            new PropertyMetadata(""));

        public Brush HintForeground
        {
            get { return (Brush) GetValue(HintForegroundProperty); }
            set { SetValue(HintForegroundProperty, value); }
        }

        public static readonly DependencyProperty HintForegroundProperty = DependencyProperty.Register(
            "HintForeground", typeof (Brush), typeof (WatermarkPasswordBox),
            new PropertyMetadata(Brushes.Gray));
    }
}
