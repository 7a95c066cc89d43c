using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Look-ups in the visual tree that the list windows (recents, contacts) use.
    /// </summary>
    public static class VisualTreeExtensionMethods
    {
        public static IEnumerable<T> GetChildOfType<T>(this DependencyObject parent) where T : DependencyObject
        {
            return parent.GetVisualChildCollection<T>();
        }

        /// <summary> The first element of the given type below the element (depth first), or null. </summary>
        public static Visual GetDescendantByType(this Visual element, Type type)
        {
            if (element == null)
                return null;
            if (element.GetType() == type)
                return element;
            if (element is FrameworkElement)
                (element as FrameworkElement).ApplyTemplate();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var found = (VisualTreeHelper.GetChild(element, i) as Visual).GetDescendantByType(type);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
