using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace WinGuiV4.Windows.Components
{
    /// <summary>
    /// The recents window's tresor filter: a scrolled list of the view-model's TresorList with a
    /// check box (IsSelected) per tresor. RecentsWindow scrolls it to the top each time it opens.
    /// </summary>
    public class RecentsFilterPopup : UserControl
    {
        private readonly ScrollViewer scrollViewer;

        public RecentsFilterPopup()
        {
            var checkBox = new FrameworkElementFactory(typeof (CheckBox));
            checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected"));
            checkBox.SetBinding(ContentControl.ContentProperty, new Binding());
            var list = new ItemsControl { ItemTemplate = new DataTemplate { VisualTree = checkBox } };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("TresorList"));
            this.scrollViewer = new ScrollViewer { Content = list, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            this.Content = this.scrollViewer;
        }

        public void ScrollToTop()
        {
            this.scrollViewer.ScrollToTop();
        }
    }
}
