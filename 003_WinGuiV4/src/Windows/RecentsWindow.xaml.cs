/*
 * Code-behind for a WPF list of recent items, some of which are groups holding child items; it
 * turns mouse, keyboard and popup events into calls on RecentsViewModel and RecentItemViewModel
 * commands. Double-clicks and Return run an item's OpenFileCommand, while Left and Right collapse
 * or expand groups through their LeftCommand and RightCommand. Two filter popups, one for tresors
 * and one for activities, share a pattern: closing one from code sets a flag for 800 ms so its
 * Closed handler skips the prompt, and any other close asks whether to apply selections that
 * differ from OriginalSelected. Click handlers save and restore the list's scroll offset around
 * command execution.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using WinGuiV4.ViewModel;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using System.Threading.Tasks;
using WinGuiV4.Windows.Components;
using WinGuiV4.Controls;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for RecentsWindow.xaml
    /// </summary>
    public partial class RecentsWindow : UserControl
    {
        public RecentsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears IsHighlighted on every item that lost selection, so at most the current selection
        /// keeps it, then scrolls the new selection into view; a null selection only does the
        /// clearing.
        /// </summary>
        private void RecentsBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            foreach (var removed in e.RemovedItems)
            {
                RecentItemViewModel removedVm = removed as RecentItemViewModel;
                if (removedVm != null)
                {
                    removedVm.IsHighlighted = false;
                }
            }
            if (RecentsBox.SelectedItem != null)
            {
                RecentsBox.ScrollIntoView(RecentsBox.SelectedItem);
            }
        }

        private void ContentControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only items whose DataContext is a RecentItemViewModel react; a group also qualifies,
            // because a RecentGroupViewModel can be stored in a RecentItemViewModel variable.
            if ((sender as ContentControl)?.DataContext is RecentItemViewModel recentItemVm)
            {
                recentItemVm.OpenFileCommand.Execute(this);
            }
        }

        private void ContextMenu_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Mirrors the context menu's visibility into the view model, true while it is shown
            // and false once it is hidden.
            if (DataContext is RecentsViewModel vm)
            {
                vm.IsContextMenuForOneRecentOpen = (bool) e.NewValue;
            }
        }

        /// <summary>
        /// Set by RecentsFilter_Closing for 800 ms so tresorChooserPopup_Closed treats that close
        /// as intended and shows no prompt.
        /// </summary>
        private bool manuallyClosing = false;

        private void filterBtn_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as RecentsViewModel)?.UpdateTresorList();
            tresorChooserPopup.PlacementTarget = (sender as Button);
            tresorChooserPopup.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;
            tresorChooserPopup.VerticalOffset = 30;
            tresorChooserPopup.IsOpen = true;
            recentsFilterContent.ScrollToTop();
        }

        private async void RecentsFilterPopup_Closing()
        {
            manuallyClosing = true;
            tresorChooserPopup.IsOpen = false;
            await Task.Delay(800);
            manuallyClosing = false;
        }

        /// <summary>
        /// A close not made by RecentsFilter_Closing, such as clicking outside, counts as leaving
        /// without Done. If any tresor's IsSelected differs from OriginalSelected, the user is
        /// asked; Yes applies the filter, Cancel applies nothing. With no view model the condition
        /// is also true, so the prompt still appears, and vm?. then skips the call.
        /// </summary>
        private async void tresorChooserPopup_Closed(object sender, EventArgs e)
        {
            if (manuallyClosing) return;
            var vm = (DataContext as RecentsViewModel);
            if (!(vm?.TresorList.All(x => x.IsSelected == x.OriginalSelected) ?? false))
            {
                bool res = await MessageBoxShows.ShowSomeQuestionDialogAsync(
                    Properties.Resources.RecentsFilter_ClosingFilterPopupWithoutDone,
                        Properties.Resources.MessageBox_Yes, Properties.Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, string.Empty);
                if (res)
                {
                    vm?.SetTresorsFilter();
                    
                }
            }
        }

        /// <summary>
        /// Same placement as the tresor popup: relative to the clicked button and 30 units lower.
        /// </summary>
        private void actionFilterBtn_Click(object sender, RoutedEventArgs e)
        {
            activityChooserPopup.PlacementTarget = (sender as Button);
            activityChooserPopup.Placement = System.Windows.Controls.Primitives.PlacementMode.Relative;
            activityChooserPopup.VerticalOffset = 30;
            activityChooserPopup.IsOpen = true;
        }

        private void activityRecentPopupCloser_Click(object sender, RoutedEventArgs e)
        {
            activityChooserPopup.IsOpen = false;
        }

        /// <summary>
        /// Checking the select-all box selects every activity filter, and unchecking it clears them
        /// all. Nothing is applied until SetActivityFilterCommand runs.
        /// </summary>
        private void SelectAllSelectNone_Checked(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as RecentsViewModel;
            if (vm == null) return;
            foreach (var filter in vm.ActivityFilters)
            {
                filter.IsSelected = true;
            }
        }

        private void SelectAllSelectNone_Unchecked(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as RecentsViewModel;
            if (vm == null) return;
            foreach (var filter in vm.ActivityFilters)
            {
                filter.IsSelected = false;
            }
        }

        /// <summary>
        /// Applies the activity filter first, then closes through closePopup so the Closed handler
        /// does not ask about unsaved changes.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as RecentsViewModel)?.SetActivityFilterCommand.Execute(this);
            closePopup();
        }

        /// <summary>
        /// Keeps activityManuallyClosing true for 800 ms after closing; any Closed event raised in
        /// that window returns early.
        /// </summary>
        private async void closePopup()
        {
            activityManuallyClosing = true;
            activityChooserPopup.IsOpen = false;
            await Task.Delay(800);
            activityManuallyClosing = false;
        }

        private bool activityManuallyClosing;

        /// <summary>
        /// Works like tresorChooserPopup_Closed, except that Yes runs SetActivityFilterCommand.
        /// </summary>
        private async void activityChooserPopup_Closed(object sender, EventArgs e)
        {
            if (activityManuallyClosing) return;
            var vm = DataContext as RecentsViewModel;
            if (!(vm?.ActivityFilters.All(x => x.IsSelected == x.OriginalSelected) ?? false))
            {
                bool res = await MessageBoxShows.ShowSomeQuestionDialogAsync(
                    Properties.Resources.RecentsFilter_ClosingFilterPopupWithoutDone,
                        Properties.Resources.MessageBox_Yes, Properties.Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, string.Empty);
                if (res)
                {
                    vm?.SetActivityFilterCommand.Execute(this);
                }
            }
        }

        private void RecentsBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Every key is marked handled before any check, so the ListBox's own key handling
            // never runs. Keys other than Up, Down, Return, Left and Right are then ignored.
            e.Handled = true;
            ListBox listBox = sender as ListBox;
            if (listBox == null) return;
            RecentsViewModel vm = listBox.DataContext as RecentsViewModel;
            if (vm == null) return;
            if (e.Key != Key.Up && e.Key != Key.Down && e.Key != Key.Return && e.Key != Key.Left && e.Key != Key.Right) return;

            // The ListBox selects top-level entries, while vm.SelectedRecentItem can point to a
            // child inside a group. When that child's HostIfAny is the group selected in the
            // ListBox, navigation acts on the child instead of the group.
            RecentItemViewModel selectedItemVM = listBox.SelectedItem as RecentGroupViewModel;
            RecentItemViewModel selectedrecent = vm.SelectedRecentItem;
            if (selectedrecent != null && !selectedrecent.Equals(selectedItemVM))
            {
                if (selectedrecent.HostIfAny?.Equals(selectedItemVM) ?? false)
                {
                    selectedItemVM = selectedrecent;
                }
            }

            if (selectedItemVM is RecentGroupViewModel groupItemVM)
            {
                // On a group, Left runs LeftCommand and Right runs RightCommand; the pointer-click
                // handler below uses these to collapse and expand a group.
                if (e.Key == Key.Left)
                {
                    groupItemVM.LeftCommand.Execute(this);
                    return;
                }
                else if (e.Key == Key.Right)
                {
                    groupItemVM.RightCommand.Execute(this);
                    return;
                }

                else if (e.Key == Key.Down || e.Key == Key.Up)
                {
                    if (e.Key == Key.Down)
                    {
                        // Down on an open group moves into its first child, for example
                        // GroupItems[0] of a three-item group. Down on a closed group moves to the
                        // next list entry unless the group is last.
                        if (groupItemVM.IsOpen)
                        {
                            vm.SelectedRecentItem = groupItemVM.GroupItems[0];
                            return;
                        }
                        else if (listBox.SelectedIndex != listBox.Items.Count - 1)
                        {
                            listBox.SelectedIndex++;
                            return;
                        }
                    }
                    else if (e.Key == Key.Up)
                    {
                        if (listBox.SelectedIndex != 0)
                        {
                            listBox.SelectedIndex--;
                            return;
                        }
                    }
                }
                else if (e.Key == Key.Return)
                {
                    // Return on a group opens the first highlighted child; if none is highlighted,
                    // nothing happens.
                    var item = groupItemVM?.GroupItems.FirstOrDefault(x => x.IsHighlighted);
                    if (item == null) return;
                    item.OpenFileCommand.Execute(this);
                    return;
                }
            }
            else
            {
                // If the ListBox's selection is not a group, selectedItemVM is still null at this
                // point, so it is read again as a plain RecentItemViewModel.
                if (selectedItemVM == null)
                {
                    selectedItemVM = listBox.SelectedItem as RecentItemViewModel;
                }
                if (selectedItemVM == null) return;

                if (e.Key == Key.Return)
                {
                    selectedItemVM.OpenFileCommand.Execute(selectedItemVM);
                }
                else if (e.Key == Key.Left)
                {
                    // Left on a child of an open group collapses the host and moves the selection
                    // back to it; Left on a top-level item has no effect.
                    if (selectedItemVM.IsGroupChild && selectedItemVM.HostIfAny.IsOpen)
                    {
                        selectedItemVM.HostIfAny.LeftCommand.Execute(this);
                        vm.SelectedRecentItem = selectedItemVM.HostIfAny;
                    }
                }

                // Top-level items step through the ListBox, stopping at the first and last
                // entries.
                if (!selectedItemVM.IsGroupChild)
                {
                    if (e.Key == Key.Down)
                    {
                        if (listBox.SelectedIndex != listBox.Items.Count - 1)
                        {
                                listBox.SelectedIndex++;
                            return;
                        }
                    }
                    else if (e.Key == Key.Up)
                    {
                        if (listBox.SelectedIndex != 0)
                        {
                                listBox.SelectedIndex--;
                            return;
                        }
                    }
                }
                else
                {
                    // Finds the child's position in its host's GroupItems by Equals. For example,
                    // the second of three children gives idx 1: Down selects GroupItems[2] and Up
                    // selects GroupItems[0].
                    int idx = 0;
                    foreach (var item in selectedItemVM.HostIfAny.GroupItems)
                    {
                        if (item.Equals(selectedItemVM))
                        {
                            break;
                        }
                        idx++;
                    }
                    if (e.Key == Key.Down)
                    {
                        // Down on the last child leaves the group and selects the next top-level
                        // entry, unless the group is the last entry.
                        if (idx == selectedItemVM.HostIfAny.GroupItems.Count - 1)
                        {
                            if (listBox.SelectedIndex != listBox.Items.Count - 1)
                            {
                                    listBox.SelectedIndex++;
                                return;
                            }
                        }
                        else
                        {
                            vm.SelectedRecentItem = selectedItemVM.HostIfAny.GroupItems[idx + 1];
                            return;
                        }
                    }
                    else if (e.Key == Key.Up)
                    {
                        // Up on the first child selects the previous top-level entry, not the
                        // group itself, unless the list is already at index 0.
                        if (idx == 0)
                        {
                            if (listBox.SelectedIndex != 0)
                            {
                                    listBox.SelectedIndex--;
                                return;
                            }
                        }
                        else
                        {
                            vm.SelectedRecentItem = selectedItemVM.HostIfAny.GroupItems[idx - 1];
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Saves the vertical offset of the first ScrollViewer that GetChildOfType finds under
        /// RecentsBox, because the commands below can change the layout and move the list.
        /// </summary>
        private async void Image_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            double? scrollPos = null;
            List<ScrollViewer> sls = this.RecentsBox.GetChildOfType<ScrollViewer>().ToList();
            ScrollViewer inner = sls.Count > 0 ? sls[0] : null;
            if (inner != null)
            {
                scrollPos = inner.VerticalOffset;
            }
            if ((sender as Image)?.DataContext is RecentGroupViewModel groupVm)
            {
                // A single click on a group with more than one child expands it with RightCommand.
                // A double click, or any click on a one-item group, opens GroupItems[0]. An empty
                // group does nothing.
                if (e.ClickCount < 2 && groupVm.GroupItems.Count > 1)
                {
                    groupVm.RightCommand.Execute(this);
                }
                else if (groupVm.GroupItems.Count > 0)
                {
                    groupVm.GroupItems[0].OpenFileCommand.Execute(groupVm.GroupItems[0]);
                }
            }
            else if ((sender as Image)?.DataContext is RecentItemViewModel recentItemVm)
            {
                // Clicking a child's image collapses its host group first; only a double click
                // then opens the child's file.
                if (recentItemVm.IsGroupChild)
                {
                    recentItemVm.HostIfAny.LeftCommand.Execute(this);
                }
                if (e.ClickCount > 1)
                {
                    recentItemVm.OpenFileCommand.Execute(this);
                }
            }

            // Task.Delay(1) yields to the dispatcher so layout work queued by the command can run
            // before the saved offset is restored.
            if(scrollPos != null && inner != null)
            {
                await Task.Delay(1);
                double? slTo = scrollPos ?? 0;
                inner.ScrollToVerticalOffset((double)slTo);
                inner.UpdateLayout();
                await Task.Delay(1);
            }
        }
        
        /// <summary>
        /// Same scroll save and restore as the image handler, around opening the double-clicked
        /// item.
        /// </summary>
        private async void ContentControl_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            double? scrollPos = null;
            List<ScrollViewer> sls = this.RecentsBox.GetChildOfType<ScrollViewer>().ToList();
            ScrollViewer inner = sls.Count > 0 ? sls[0] : null;
            if (inner != null)
            {
                scrollPos = inner.VerticalOffset;
            }
            if ((sender as ContentControl)?.DataContext is RecentItemViewModel recentItemVm)
            {
                recentItemVm.OpenFileCommand.Execute(this);
            }
            
            if (scrollPos != null && inner != null)
            {
                await Task.Delay(1);
                double? slTo = scrollPos ?? 0;
                inner.ScrollToVerticalOffset((double)slTo);
                inner.UpdateLayout();
                await Task.Delay(1);
            }
        }

        /// <summary>
        /// Depth-first search of the visual tree that returns o itself if it is a ScrollViewer,
        /// otherwise the first ScrollViewer found among its descendants in child order, or null if
        /// there is none.
        /// </summary>
        public static DependencyObject GetScrollViewer(DependencyObject o)
        {
            if (o is ScrollViewer)
            { return o; }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(o); i++)
            {
                var child = VisualTreeHelper.GetChild(o, i);

                var result = GetScrollViewer(child);
                if (result == null)
                {
                    continue;
                }
                else
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Runs only when the grid becomes visible and its item is in the top section. The check
        /// for exactly two children makes the icon a one-time addition: once added, the grid has
        /// three children and later visibility changes skip it. After that, the item's image is
        /// loaded through GetImageFromRelPath.
        /// </summary>
        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool) e.NewValue)
            {
                Grid grid = (sender as Grid);
                RecentItemViewModel vm = grid?.DataContext as RecentItemViewModel;
                if (grid != null && vm != null && ( vm.IsInTop) && grid.Children.Count == 2)
                {
                    grid.Children.Add(new Parts.FiletypeIcon()
                    {
                        DataContext = vm,
                        OverlayVisible = false,
                        FileType = vm.FileExtension,
                        Width = 23,
                        Margin = new Thickness(60,5,0,0),
                        HorizontalAlignment = HorizontalAlignment.Left,
                        VerticalAlignment = VerticalAlignment.Center
                    });
                    vm.GetImageFromRelPath();
                }
            }
           
        }

        /// <summary>
        /// Has no body, so visibility changes of that TextBlock have no effect here.
        /// </summary>
        private void TextBlock_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the item's file in the tunnelling preview phase of a double click, before the
        /// bubbling MouseDoubleClick event.
        /// </summary>
        private void ContentControl_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if ((sender as ContentControl)?.DataContext is RecentItemViewModel recentItemVm)
            {
                recentItemVm.OpenFileCommand.Execute(this);
            }
        }

        /// <summary>
        /// Has no body; key presses on the content control pass through unchanged.
        /// </summary>
        private void ContentControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            
        }
    }
}
