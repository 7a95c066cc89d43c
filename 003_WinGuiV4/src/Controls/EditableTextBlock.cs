using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Controls
{
    /// <summary>
    /// A text block that turns into a text box on ActivateEditMode (the cloud browser's Rename):
    /// Enter or leaving the box writes the new Text back, Escape drops it.
    /// </summary>
    public class EditableTextBlock : UserControl
    {
        private readonly TextBlock textBlock;
        private readonly TextBox textBox;

        public EditableTextBlock()
        {
            this.textBlock = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
            this.textBlock.SetBinding(TextBlock.TextProperty, new Binding("Text") { Source = this });
            this.textBox = new TextBox { Visibility = Visibility.Collapsed };
            this.textBox.KeyDown += (sender, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    this.leaveEditMode(true);
                    e.Handled = true;
                }
                else if (e.Key == Key.Escape)
                {
                    this.leaveEditMode(false);
                    e.Handled = true;
                }
            };
            this.textBox.LostKeyboardFocus += (sender, e) => this.leaveEditMode(true);

            var grid = new Grid();
            grid.Children.Add(this.textBlock);
            grid.Children.Add(this.textBox);
            this.Content = grid;
        }

        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof (string), typeof (EditableTextBlock),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public void ActivateEditMode()
        {
            this.textBox.Text = this.Text;
            this.textBlock.Visibility = Visibility.Collapsed;
            this.textBox.Visibility = Visibility.Visible;
            this.textBox.Focus();
            Keyboard.Focus(this.textBox);
            this.textBox.SelectAll();
            if (this.DataContext is FsEntryViewModel entry)
                entry.IsEditingName = true;
        }

        private void leaveEditMode(bool keep)
        {
            if (this.textBox.Visibility != Visibility.Visible)
                return;
            this.textBox.Visibility = Visibility.Collapsed;
            this.textBlock.Visibility = Visibility.Visible;
            if (this.DataContext is FsEntryViewModel entry)
                entry.IsEditingName = false;
            if (keep && this.textBox.Text != this.Text)
                this.Text = this.textBox.Text;
        }
    }
}
