using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WinGuiV4
{
    /// <summary>
    /// The cloud browser's file list: a ListView that hands out the ScrollViewer of its template.
    /// </summary>
    public class ListViewEx : ListView
    {
        public ScrollViewer GetScrollViewer()
        {
            return findScrollViewer(this);
        }

        private static ScrollViewer findScrollViewer(DependencyObject o)
        {
            if (o is ScrollViewer)
                return (ScrollViewer) o;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(o); i++)
            {
                var result = findScrollViewer(VisualTreeHelper.GetChild(o, i));
                if (result != null)
                    return result;
            }
            return null;
        }
    }
}
