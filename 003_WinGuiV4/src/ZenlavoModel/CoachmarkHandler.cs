using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WinGuiV4.Controls;
using WinGuiV4.GuiModel;
using WinGuiV4.ViewModel;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// Coach marks over the main window: finds a named element of the window, takes its place and a picture of it, and shows
    /// a bubble (CoachmarkContent) that points at it, above everything else in the window. GamificationHandler builds on it.
    /// </summary>
    public abstract class CoachmarkHandler
    {
        private readonly List<UIElement> shown = new List<UIElement>();

        /// <summary>The main model (set by the handler that builds on this one).</summary>
        protected MainModel mainModel;

        /// <summary>The place of the selected tresor in the tresor list (SelectFirstTresor sets it).</summary>
        protected int tresorListOffset;

        protected CoachmarkHandler(WindowHost host)
        {
            CoachHostWindow = host;
        }

        public Window CoachHostWindow { get; private set; }

        /// <summary>The element of that name in the window, or null.</summary>
        protected FrameworkElement getElement(string name)
        {
            return getElement(CoachHostWindow, name);
        }

        /// <summary>The element of that name under parent (visual tree first, then logical tree), or null.</summary>
        protected FrameworkElement getElement(DependencyObject parent, string name)
        {
            if (parent == null)
                return null;
            if (parent is FrameworkElement fe && fe.Name == name)
                return fe;
            if (parent is Visual)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
                {
                    var found = getElement(VisualTreeHelper.GetChild(parent, i), name);
                    if (found != null)
                        return found;
                }
            }
            return LogicalTreeHelper.FindLogicalNode(parent, name) as FrameworkElement;
        }

        /// <summary>The element's top-left corner in the window's content; (0, 0) without an element.</summary>
        protected Point getLocation(FrameworkElement element)
        {
            var root = CoachHostWindow.Content as UIElement;
            if (element == null || root == null || !element.IsVisible)
                return new Point(0, 0);
            return element.TranslatePoint(new Point(0, 0), root);
        }

        /// <summary>A live picture of the element, to show it above the coach mark's layer.</summary>
        protected Brush createVisualBrushFromItem(FrameworkElement element)
        {
            return element == null ? (Brush)Brushes.Transparent : new VisualBrush(element);
        }

        protected CoachmarkContent generateSimpleContent(string text)
        {
            return new CoachmarkContent(text);
        }

        /// <summary>Shows the bubble and the picture of its element above the window's content; closeOnClick: a click on either closes all coach marks.</summary>
        protected void showContent(FrameworkElement content, FrameworkElement highlight, bool closeOnClick)
        {
            var layer = CoachHostWindow.Content as Panel;
            if (layer == null)
                return;
            foreach (var element in new[] { highlight, content }.Where(x => x != null))
            {
                if (closeOnClick)
                    element.MouseLeftButtonDown += closeOnMouseDown;
                layer.Children.Add(element);
                shown.Add(element);
            }
        }

        private void closeOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            closeAllSimpleContents();
        }

        protected void closeAllSimpleContents()
        {
            var layer = CoachHostWindow.Content as Panel;
            foreach (var element in shown)
                layer?.Children.Remove(element);
            shown.Clear();
        }

        /// <summary>
        /// True when a click on the element's middle reaches it. isClickable: the element is shown and enabled at all
        /// (false also when it can't be told).
        /// </summary>
        protected bool IsElementClickable(Window window, FrameworkElement element, out bool isClickable)
        {
            isClickable = window != null && element != null && element.IsVisible && element.IsEnabled;
            if (!isClickable)
                return false;
            var middle = element.TranslatePoint(new Point(element.ActualWidth / 2, element.ActualHeight / 2), window);
            var hit = window.InputHitTest(middle) as DependencyObject;
            while (hit != null && hit != element)
                hit = VisualTreeHelper.GetParent(hit);
            return hit == element;
        }

        /// <summary>Selects the first tresor of the list (its place goes to tresorListOffset).</summary>
        protected void SelectFirstTresor()
        {
            var tresors = mainModel.MainWindowVM.TresorsVM;
            for (int i = 0; i < tresors.TresorList.Count; i++)
            {
                if (tresors.TresorList[i] is TresorViewModel)
                {
                    tresorListOffset = i;
                    tresors.SelectedTresor = tresors.TresorList[i];
                    return;
                }
            }
        }
    }

    internal static class TresorsViewModelSelection
    {
        /// <summary>A tresor of the list is selected.</summary>
        public static bool IsTresorSelected(this TresorsViewModel tresors)
        {
            return tresors.SelectedTresor != null;
        }
    }
}
