using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows.Components
{
    /// <summary>
    /// The recents window's tresor filter: a scrolled list of the view-model's TresorList with a
    /// check box (IsSelected) per tresor, and its Done, which applies the filter and raises Closing.
    /// RecentsWindow scrolls it to the top each time it opens.
    /// </summary>
    public class RecentsFilterPopup : UserControl
    {
        private readonly ScrollViewer scrollViewer;

        /// <summary>Done applied the filter: the popup closes without asking.</summary>
        public event Action Closing;

        public RecentsFilterPopup()
        {
            var checkBox = new FrameworkElementFactory(typeof (CheckBox));
            checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected"));
            checkBox.SetBinding(ContentControl.ContentProperty, new Binding());
            var list = new ItemsControl { ItemTemplate = new DataTemplate { VisualTree = checkBox } };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("TresorList"));
            this.scrollViewer = new ScrollViewer { Content = list, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            var done = new Button { Content = Properties.Resources.MessageBox_OK };
            done.Click += (sender, e) =>
            {
                (DataContext as RecentsViewModel)?.SetTresorsFilter();
                Closing?.Invoke();
            };
            DockPanel.SetDock(done, Dock.Bottom);
            this.Content = new DockPanel { Children = { done, this.scrollViewer } };
        }

        public void ScrollToTop()
        {
            this.scrollViewer.ScrollToTop();
        }
    }
}
