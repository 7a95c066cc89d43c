/*
 * Drives a WPF browser for cloud folder entries shown in FileListBox, passing user input to the
 * CloudBrowserViewModel in DataContext. Files dragged in from outside go to upload commands or to
 * the drop commands of the folder under the pointer. Dragging entries out builds a FileDrop path
 * list, rooted at the mounted drive letter when WebDavUiHandler.DriveAvailable is true. Keyboard
 * shortcuts and context menus built in code call the same view-model commands and log usage
 * metrics. A scroll EventAggregator on the global scheduler calls showVisibleItems, which queues
 * thumbnail loads for entries newly on screen. Loaded gives the model a detach delegate and a
 * selection-restore callback, and the delegate takes the aggregator off the scheduler.
 */
using DotNetApiInterface.Enums;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using WinGuiV4.Controls;
using WinGuiV4.Properties;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.Timed;
using WinGuiV4.ViewModel;
using ContextMenu = System.Windows.Controls.ContextMenu;
using MenuItem = System.Windows.Controls.MenuItem;
using UserControl = System.Windows.Controls.UserControl;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for CloudBrowserWindow.xaml
    /// </summary>
    public partial class CloudBrowser : UserControl
    {
        /// <summary>
        /// Built in the constructor and given to the view model as DisposeWindow in
        /// CloudBrowser_Loaded. Running it unhooks showVisibleItems and removes the aggregator from
        /// the global scheduler. Neither the control's Unloaded handler nor anything else shown
        /// here runs it.
        /// </summary>
        Action detachEvent;

        /// <summary>
        /// Set by DragLeave when the pointer is still strictly inside the control, and cleared by
        /// the next DragOver. A leave followed within 100 ms by an over event therefore counts as a
        /// move between child elements, not a real exit.
        /// </summary>
        private bool mightBeFake;
        /// <summary>
        /// Throttles ScrollChanged notifications and raises onChanged, which runs showVisibleItems.
        /// It is constructed with the value 500 and registered with the global scheduler.
        /// </summary>
        private EventAggregator scrollAggregator;

        public CloudBrowser()
        {
            // The aggregator is created before InitializeComponent, so it already exists when
            // FileListBox_ScrollChanged first calls Handle on it.
            scrollAggregator = new EventAggregator("CB Scroll event aggregator", 500);
            scrollAggregator.onChanged += showVisibleItems;
            // If the scheduler refuses the task, only a critical log entry is written.
            // Construction goes on and the onChanged subscription stays in place.
            if (!App.Current.Global.Scheduler.TryAddTask(scrollAggregator))
            {
                App.Current.Global.Log(true, "Could not add event aggregator task", WinguiErrorCodes.SchedulerError, DotNetApiInterface.Enums.LogSeverity.CRITICAL);
            }
            // Nothing here runs this delegate. It runs only when the view model calls
            // DisposeWindow, so the model decides when the aggregator leaves the scheduler.
            detachEvent = () =>
            {
                // The handler is removed before the scheduler call. Even if removal fails or
                // throws, later aggregator firings no longer reach showVisibleItems.
                scrollAggregator.onChanged -= showVisibleItems;
                try
                {
                    if(!App.Current.Global.Scheduler.TryRemoveTask(scrollAggregator))
                    {
                        App.Current.Global.Log(true, "Failed to remove scroll aggregator (cloud browser) from global task scheduler!", WinguiErrorCodes.SchedulerError, DotNetApiInterface.Enums.LogSeverity.CRITICAL);
                    }
                }
                catch (NullReferenceException ex) { }
            };
            // InitializeComponent has to run before any handler touches named elements such as
            // NewFilesDropField and FileListBox.
            InitializeComponent();
            this.Unloaded += CloudBrowser_Unloaded;
            this.Loaded += CloudBrowser_Loaded;
            this.DragEnter += CloudBrowser_DragEnter;
            this.DragLeave += CloudBrowser_DragLeave;
            this.DragOver += CloudBrowser_DragOver;
            this.PreviewQueryContinueDrag += CloudBrowser_QueryContinueDrag;
            this.Drop += CloudBrowser_Drop;
        }

        /// <summary>
        /// Empty handler, so the drag continues or ends by WPF's default rules.
        /// </summary>
        private void CloudBrowser_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
        }

        /// <summary>
        /// Finishes the false-leave handshake with DragLeave and keeps the host window's drag
        /// tooltip naming the folder under the pointer.
        /// </summary>
        private void CloudBrowser_DragOver(object sender, DragEventArgs e)
        {
            // Runs when a leave inside the bounds is pending but the drag state was already
            // cleared. It shows the overlay again and turns the tooltip back on with Copy as the
            // effect.
            if (mightBeFake && !isDragDropping)
            {
                NewFilesDropField.Visibility = Visibility.Visible;
                isDragDropping = true;
                (App.Current.MainWindow as WindowHost)?.ActivateDragDropTooltip(WinGuiV4.Properties.Resources.CloudBrowser_DropFiles, DragDropEffects.Copy);
            }
            // Clearing the flag tells a pending DragLeave, once its 100 ms wait ends, that the
            // pointer is still over the control, so it leaves the overlay shown.
            mightBeFake = false;
            if (isDragDropping)
            {
                try
                {
                    // Hit-tests the pointer against this control's visual tree. If HitTest finds
                    // nothing, reading htr.VisualHit throws, and the catch below swallows that so
                    // the drag goes on.
                    var pos = e.GetPosition(this);
                    var htr = VisualTreeHelper.HitTest(this, pos);
                    var elem = htr.VisualHit as FrameworkElement;
                    var dataContext = elem?.DataContext;
                    // Only a directory entry changes the text to name that folder; any other
                    // element shows the generic drop text.
                    var hover = dataContext as FsDirectoryViewModel;
                    if (hover != null)
                    {
                        (App.Current.MainWindow as WindowHost)?.UpdateDragDropTooltipText("Drop to upload into " + hover.Name);
                    }
                    else
                    {
                        (App.Current.MainWindow as WindowHost)?.UpdateDragDropTooltipText(WinGuiV4.Properties.Resources.CloudBrowser_DropFiles);
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// WPF also raises DragLeave when the pointer moves from one child element to another, so
        /// the position check decides whether the pointer truly left.
        /// </summary>
        private async void CloudBrowser_DragLeave(object sender, DragEventArgs e)
        {
            // DragEnter switches AllowDrop off for drags without files. Turning it back on here
            // opens the control to the next drag.
            this.AllowDrop = true;

            var p = e.GetPosition(this);
            // A point strictly inside, such as (10,10) on a 200x100 control, may be a false leave:
            // the flag is set, the handler waits 100 ms, and returns if DragOver cleared the flag.
            // A point on the edge (X == 0) or outside falls straight through.
            if (p.X > 0 && p.X < this.ActualWidth && p.Y > 0 && p.Y < this.ActualHeight)
            {
                mightBeFake = true;
                // Because this async void handler runs on the WPF dispatcher, the code after the
                // await resumes on the UI thread and can touch NewFilesDropField.
                await Task.Delay(100);
                if (mightBeFake == false)
                {
                    return;
                }
            }

            // A real leave: hide the overlay, clear the drag flag and remove the host tooltip.
            NewFilesDropField.Visibility = Visibility.Collapsed;
            isDragDropping = false;
            (App.Current.MainWindow as WindowHost)?.DeactivateDragDropTooltip();
        }

        /// <summary>
        /// Returns true only when FileDrop data, with auto-conversion allowed, is a non-empty
        /// string array. A text-only drag, or an empty array, returns false.
        /// </summary>
        private bool isCorrectDrop(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                if (e.Data.GetData(DataFormats.FileDrop, true) is string[] fileList && fileList.Length > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True while the drop overlay is shown for a file drag. DragEnter and DragOver set it,
        /// DragLeave and resetDrop clear it, and DragOver only updates the tooltip text while it is
        /// set.
        /// </summary>
        private bool isDragDropping = false;

        /// <summary>
        /// Accepts only file drags. Those get the Copy effect and the overlay. Anything else gets
        /// None, is marked handled, and sets AllowDrop to false, which makes
        /// ContentControl_DragEnter_1 and ContentControl_Drop ignore the drag until DragLeave turns
        /// AllowDrop back on.
        /// </summary>
        private void CloudBrowser_DragEnter(object sender, DragEventArgs e)
        {
            bool exit = false;
            if (isCorrectDrop(e))
            {
                e.Effects = DragDropEffects.Copy;
                NewFilesDropField.Visibility = Visibility.Visible;
                isDragDropping = true;
            }
            else
            {
                exit = true;
            }

            if (exit)
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                this.AllowDrop = false;
            }
        }

        /// <summary>
        /// Scans Items in order and selects the first FsFileViewModel by index, skipping
        /// directories. For items [dir, dir, file] SelectedIndex becomes 2. With no file it returns
        /// false and leaves the selection unchanged.
        /// </summary>
        public bool SelectFirstFile()
        {
            var i = 0;
            foreach (var item in FileListBox.Items)
            {
                if (item is FsFileViewModel)
                {
                    FileListBox.SelectedIndex = i;
                    return true;
                }
                i++;
            }

            return false;
        }

        /// <summary>
        /// Selects an item by index, gives its container keyboard focus and optionally scrolls to
        /// it. An empty list returns before SelectedIndex is touched.
        /// </summary>
        public void SelectNthItem(int index, bool scrollToItem)
        {
            if (FileListBox == null || FileListBox.Items == null || FileListBox.Items.Count <= 0)
            {
                return;
            }
            FileListBox.SelectedIndex = index;

            var obj = FileListBox.SelectedItem;
            // Focus and scrolling only happen for an index inside the item range.
            if (index >= 0 && index < FileListBox.Items.Count)
            {
                // UpdateLayout forces container generation, so ContainerFromItem can find a
                // ListBoxItem for the item just selected. A virtualized item far off screen may
                // still give null.
                FileListBox.UpdateLayout();
                var lvi = FileListBox.ItemContainerGenerator.ContainerFromItem(obj) as ListBoxItem;
                if (lvi != null)
                {
                    Keyboard.Focus(lvi);
                }
                if (!scrollToItem)
                {
                    return;
                }

                try
                {
                    CloudBrowserViewModel model;
                    // In icons view items wrap into rows, so the offset comes from the row number.
                    // Example: list width 600 and item width 150 give 4 icons per row; index 9
                    // then falls in row floor(9/4) = 2, and the offset is 2 * item height.
                    if ((model = this.DataContext as CloudBrowserViewModel) != null && lvi != null && model.IsIconsView)
                    {
                        var sv = FileListBox.GetScrollViewer();
                        var iconsPerRow = Math.Floor(FileListBox.ActualWidth / lvi.ActualWidth);
                        var row = Math.Floor(index / iconsPerRow);
                        sv?.ScrollToVerticalOffset(row * lvi.ActualHeight);
                    }
                    else if(lvi != null)
                    {
                        // In list view the ListBox can bring the container into view itself.
                        FileListBox.ScrollIntoView(lvi);
                    }
                    else
                    { 
                        ((VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(FileListBox, 0), 0)) as ScrollViewer)?.ScrollToVerticalOffset(index);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Handles a drop on the control as a whole. resetDrop runs first, so the overlay and
        /// tooltip are gone on every path, early returns included.
        /// </summary>
        private void CloudBrowser_Drop(object sender, DragEventArgs e)
        {
            resetDrop();

            var data = e.Data.GetData(DataFormats.FileDrop) as string[];
            var model = this.DataContext as CloudBrowserViewModel;
            if (data == null || data.Length == 0) return;
            if (model == null) return;

            // The first branch runs when DfoAvailable is false or none of the paths is a WebDav
            // file. The else-if is reached only when DfoAvailable is true and at least one path is
            // a WebDav file.
            if (!WebDavUiHandler.DfoAvailable || data.All(x=>!WebDavUiHandler.IsWebDavFile(x)))
            {
                // Only data[0] is checked, so the whole set follows the first path: a rooted path
                // such as C:\x\a.txt makes every entry an upload.
                if (Path.IsPathRooted(data[0])) //fizikailag valahonnan hoztuk
                {
                    UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_UploadFrom_DragnDrop);
                    model.UploadFilesAndFoldersCommand.Execute(data);
                }
                else
                {
                    // Relative paths come from this browser's own drag-out. They only act when
                    // dropped on a folder entry, and they then move the names of the model's
                    // current selection; the dropped strings themselves are not used.
                    var pos = e.GetPosition(FileListBox);
                    var htr = VisualTreeHelper.HitTest(FileListBox, pos);
                    var elem = htr?.VisualHit as FrameworkElement;
                    var hover = elem?.DataContext as FsDirectoryViewModel;
                    if (hover == null)
                    {
                        return;
                    }
                    else
                    {
                        hover.DropItemsCommand.Execute(model.SelectedItems.Select(x => x.Name).ToArray());
                    }
                }
            }
            else if (WebDavUiHandler.DfoAvailable || data.All(x => WebDavUiHandler.IsWebDavFile(x)))
            {
                // Drops involving WebDav files are handled as internal moves keyed on the folder
                // under the pointer, the same way as the relative-path case above.
                var pos = e.GetPosition(FileListBox);
                var htr = VisualTreeHelper.HitTest(FileListBox, pos);
                var elem = htr?.VisualHit as FrameworkElement;
                var hover = elem?.DataContext as FsDirectoryViewModel;
                if (hover == null)
                {
                    return;
                }
                else
                {
                    hover.DropItemsCommand.Execute(model.SelectedItems.Select(x => x.Name).ToArray());
                }
            }
        }

        /// <summary>
        /// Shared by both drop handlers. It undoes what DragEnter and DragOver set up.
        /// </summary>
        private void resetDrop()
        {
            isDragDropping = false;
            (App.Current.MainWindow as WindowHost)?.DeactivateDragDropTooltip();
            NewFilesDropField.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Detaches handlers only. It does not run detachEvent, so the aggregator stays on the
        /// scheduler until the view model calls DisposeWindow. Removing a handler that is not
        /// attached, such as the second Loaded removal, does nothing.
        /// </summary>
        private void CloudBrowser_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Drop -= CloudBrowser_Drop;
            this.Loaded -= CloudBrowser_Loaded;
            this.Unloaded -= CloudBrowser_Unloaded;

            this.Loaded -= CloudBrowser_Loaded;
            this.DragEnter -= CloudBrowser_DragEnter;
            this.DragLeave -= CloudBrowser_DragLeave;
        }

        /// <summary>
        /// Gives the view model its callbacks. If DataContext is not a CloudBrowserViewModel at
        /// this point, nothing is registered.
        /// </summary>
        private void CloudBrowser_Loaded(object sender, RoutedEventArgs e)
        {

            var model = this.DataContext as CloudBrowserViewModel;

            if (model != null)
            {
                model.DisposeWindow = detachEvent;
                model.RestoreSelected = RestoreSelection;
            }
        }

        /// <summary>
        /// Opens the double-clicked entry through its own OpenCommand, then logs a file or
        /// directory metric. Senders that are not a ContentControl, or that carry no entry
        /// DataContext, are ignored.
        /// </summary>
        private void ContentControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is ContentControl))
            {
                return;
            }
            var contentControl = sender as ContentControl;
            if (!(contentControl.DataContext is FsEntryViewModel))
            {
                return;
            }

            var elem = contentControl.DataContext as FsEntryViewModel;


            elem.OpenCommand.Execute(elem);
            if (elem is FsFileViewModel)
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_FileDoubleClick);
            }
            else if (elem is FsDirectoryViewModel)
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_DirectoryDoubleClick);
            }
        }
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Logs the shortcut copy-path metric by kind, then copies the entry's link through
        /// CopyTresorFileLinkCommand. Anything that is not an FsFileViewModel, including the
        /// current directory from Grid_KeyDown, is logged as a folder.
        /// </summary>
        private void copyZenlavoPath(FsEntryViewModel entryVm)
        {
            if (entryVm is FsFileViewModel)
            {
                FileListItemCopyPath_FromShortcut();
            }
            else
            {
                FolderListItemCopyPath_FromShortcut();
            }
            entryVm.CopyTresorFileLinkCommand.Execute(entryVm);
        }


        /// <summary>
        /// Acts on the list's SelectedItem. It returns while that item's name is being edited, so
        /// Delete and Enter reach the editor instead of deleting or opening the item.
        /// </summary>
        private void FileListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var listBox = sender as ListBox;
            if (listBox == null)
            {
                return;
            }
            var me = listBox.DataContext as CloudBrowserViewModel;
            if (me == null)
            {
                return;
            }
            var currentItem = listBox.SelectedItem as FsEntryViewModel;
            if (currentItem == null) return;

            if (currentItem.IsEditingName)
            {
                return;
            }

            // Modifier state is read from the Keyboard class at event time, with left and right
            // keys treated alike.
            bool shift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            bool ctrl = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);

            switch (e.Key)
            {
                case Key.Delete:
                    // Readers cannot delete, so the key is ignored for them. Otherwise the
                    // multi-selection is deleted when there is one, or MySelectedItem wrapped in a
                    // one-item list.
                    if (me.IsReader) return;
                    UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_Delete_SingleFile);
                    me.DeleteFilesCommand.Execute(me.SelectedItems.Count > 0 ? me.SelectedItems : new List<FsEntryViewModel>() { me.MySelectedItem });
                    break; ;
                case Key.Return:
                    // Enter opens the selected entry through its own OpenCommand.
                    currentItem.OpenCommand.Execute(currentItem);
                    break;
                // Ctrl+L or Ctrl+Shift+C copies the path of the selected item. The when clauses
                // pick the case, so a plain C without both modifiers matches nothing here.
                case Key.L when ctrl:
                case Key.C when ctrl && shift:
                    {
                        copyZenlavoPath(currentItem);
                        break;
                    }
            }
        }

        /// <summary>
        /// On key-up of the Apps key, opens the code-built context menu anchored at the selected
        /// item. A file in name-edit mode gets no menu; directories are not checked for editing.
        /// </summary>
        private void FileListBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            var listBox = sender as ListBox;
            if (listBox == null)
            {
                return;
            }

            var me = listBox.DataContext as CloudBrowserViewModel;

            if (me == null)
            {
                return;
            }

            switch (e.Key)
            {
                case Key.Apps:
                    if (listBox.SelectedItem is FsFileViewModel)
                    {
                        var item = listBox.SelectedItem as FsFileViewModel;
                        if (item.IsEditingName)
                        {
                            return;
                        }
                        contextMenuForFileItem(item, true);
                    }
                    else if (listBox.SelectedItem is FsDirectoryViewModel)
                    {
                        contextMenuForDirectoryItem(listBox.SelectedItem as FsDirectoryViewModel, true);
                    }
                    else break;
                    break;
            }
        }

        /// <summary>
        /// Browser-level shortcuts. Cases with when clauses are tried in text order, so
        /// Ctrl+Shift+C matches the copy-path case before the plain Ctrl+C file-copy case below.
        /// Nothing runs while the model reports name editing.
        /// </summary>
        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            CloudBrowserViewModel me = this.DataContext as CloudBrowserViewModel;
            if (me == null)
            {
                return;
            }
            if (me.IsEditingName)
            {
                return;
            }

            bool ctrlPressed = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
            switch (e.Key)
            {
                // Back goes up through BackCommand and F5 refreshes; both get the whole
                // DataContext as parameter.
                case Key.Back:
                    me.BackCommand.Execute(this.DataContext);
                    break;
                case Key.F5:
                    me.RefreshCommand.Execute(this.DataContext);
                    break;
                case Key.L when ctrlPressed:
                case Key.C when ctrlPressed && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift):
                    {
                        // No selection copies the current directory's path, exactly one selected
                        // item copies that item's path, and more than one does nothing.
                        if (me.SelectedItems == null || me.SelectedItems.Count == 0)
                        {
                            copyZenlavoPath(me.ActualDirectory);
                        }
                        else if (me.SelectedItems.Count == 1)
                        {
                            copyZenlavoPath(me.SelectedItems.First());
                        }
                        break;
                    }
                // Ctrl+C with a selection prepares the model's copy and also puts a Windows
                // file-drop list on the clipboard.
                case Key.C when ctrlPressed && me.SelectedItems.Count > 0:
                    me.PrepareCopyFilesCommand.Execute(me.SelectedItems);
                    StringCollection sc = new StringCollection();
                    var pths = new string[me.SelectedItems.Count];
                    for (int i = 0; i < me.SelectedItems.Count; ++i)
                    {
                        // With the mounted drive, drive letter Z, TresorName Team and RelPath
                        // docs/a.txt give Z:\Team\docs/a.txt, and the replace below makes it
                        // Z:\Team\docs\a.txt. Without the drive the list holds only relative
                        // paths.
                        if (WebDavUiHandler.DriveAvailable)
                            pths[i] = Path.Combine(WebDavMountHelper.DriveLetter + ":\\", me.SelectedItems[i].Host.TresorName, me.SelectedItems[i].RelPath);
                        else
                            pths[i] = me.SelectedItems[i].RelPath;
                        pths[i] = pths[i].Replace('/', '\\');
                    }
                    sc.AddRange(pths);
                    Clipboard.SetFileDropList(sc);
                    break;
                // Ctrl+X only prepares the move in the model; the clipboard is not changed.
                case Key.X when ctrlPressed && me.SelectedItems.Count > 0:
                    me.PrepareMoveFilesCommand.Execute(me.SelectedItems);
                    break;
                // Only Ctrl+V pastes; a plain V falls through and does nothing. The null parameter
                // leaves the paste source to the model.
                case Key.V:
                    if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
                    {
                        me.PasteFilesCommand.Execute(null);
                    }
                    break;
            }
        }

        /// <summary>
        /// A click on a breadcrumb segment opens that relative path in the model, then logs the
        /// path-click metric.
        /// </summary>
        private void ZenlavoClickablePath_SubRelPathClicked(object sender, string relPath)
        {
            CloudBrowserViewModel model = this.DataContext as CloudBrowserViewModel;
            if (model == null)
            {
                return;
            }
            model.OpenRelpathCommand.Execute(relPath);

            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v3_IntelligentPathClicked);
        }

        /// <summary>
        /// Selects the entry the button belongs to and logs a link metric, file or folder by its
        /// DataContext type. Nothing else happens in this handler.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null)
            {
                return;
            }

            FileListBox.SelectedItem = btn.DataContext;

            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_FromContextMenu, btn.DataContext is FsFileViewModel ? LinkMetricType.file : LinkMetricType.folder);
        }

        /// <summary>
        /// Selects the button's entry and logs the versioning metric; nothing else happens in this
        /// handler.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null)
            {
                return;
            }

            FileListBox.SelectedItem = btn.DataContext;

            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_Versioning);
        }

        /// <summary>
        /// Passes the button's DataContext to RemoveErrorCommand. A missing model does nothing; a
        /// sender that is not a Button passes null.
        /// </summary>
        private void RemoveErrorBtn_Click(object sender, RoutedEventArgs e)
        {
            var model = this.DataContext as CloudBrowserViewModel;
            model?.RemoveErrorCommand.Execute((sender as Button)?.DataContext);
        }

        /// <summary>
        /// Logs a metric only.
        /// </summary>
        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_RightClick_Versions);
        }

        /// <summary>
        /// Logs a link metric for file or folder, taken from the menu item's DataContext; a null
        /// item counts as folder.
        /// </summary>
        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            var mi = sender as MenuItem;
            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_FromContextMenu,
                mi?.DataContext is FsFileViewModel ? LinkMetricType.file : LinkMetricType.folder);
        }

        /// <summary>
        /// Logs a metric only.
        /// </summary>
        private void MenuItem_Click_3(object sender, RoutedEventArgs e)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_RightClick_Open);
        }

        /// <summary>
        /// Attached to the Open item of the file menu. A MenuItem raises Click and then runs its
        /// Command, so this metric is logged along with the open.
        /// </summary>
        private void MenuItem_Click_4(object sender, RoutedEventArgs e)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_RightClick_OpenFile);
        }

        /// <summary>
        /// Picks the sort mode from the button's Name: "dateSort" gives Date, "sizeSort" gives
        /// Size, and any other name gives Name. e.NewValue is passed to the model unchanged.
        /// </summary>
        private void SortingButton_IsIncreasingChanged(object sender, TriBoolChangedEventArgs e)
        {
            var btn = sender as SortingButton;
            var model = this.DataContext as CloudBrowserViewModel;
            if (model == null) return;
            var type = SortModes.Name;
            if (btn.Name == "dateSort")
            {
                type = SortModes.Date;
            }
            else if (btn.Name == "sizeSort")
            {
                type = SortModes.Size;
            }

            model.ChangeSortingMode(type, e.NewValue);
        }

        /// <summary>
        /// Each scroll change only notifies the aggregator; the scan itself runs in
        /// showVisibleItems when the aggregator fires.
        /// </summary>
        private void FileListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            scrollAggregator?.Handle();
        }

        /// <summary>
        /// May be called from the aggregator or from a background pass below, so BeginInvoke queues
        /// the scan on the UI thread, where FileListBox and its containers can be read.
        /// </summary>
        private void showVisibleItems()
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                var actualItem = this.FileListBox as FrameworkElement;

                bool inVisibleSeries = false;
                bool passedVisibleSeries = false;
                var toLoad = new List<FsEntryViewModel>();
                var visible = 0;
                // Items with IsVisible already set are skipped without changing the run state. For
                // the others, the first one on screen starts the run and the first one off screen
                // after it ends the loop. Example: 0-4 loaded, 5-9 on screen, 10 off screen gives
                // toLoad = 5..9.
                foreach (var item in FileListBox.Items)
                {
                    var container = FileListBox.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
                    var vmitem = item as FsEntryViewModel;
                    if (vmitem == null) continue;
                    if (vmitem.IsVisible)
                    {
                        ++visible;
                        continue;
                    }
                    // An item without a generated container, for example one virtualized away,
                    // counts as off screen. Once the run has ended, no further hit test is made.
                    var fully = container != null ? (!passedVisibleSeries && IsFullyOrPartiallyVisible(container, actualItem)) : false;

                    if (fully) inVisibleSeries = true;
                    else if (inVisibleSeries) passedVisibleSeries = true;

                    if (inVisibleSeries)
                    {
                        if (passedVisibleSeries) break;
                        else toLoad.Add(vmitem);
                    }
                }

                // Nothing new is on screen, so no background work is queued.
                if (toLoad.Count == 0)
                {
                    return;
                }

                // checkingList is a 0/1 gate that CompareExchange sets to 1 only from 0. If
                // another pass holds it, this call sets shouldCheck and returns; the running pass
                // then runs showVisibleItems again, so the latest scroll position is still
                // handled.
                if (Interlocked.CompareExchange(ref checkingList, 1, 0) == 1)
                {
                    shouldCheck = true;
                    return;
                }
                

                // The model is read on the UI thread before the background work starts.
                var model = this.DataContext as CloudBrowserViewModel;
                AsyncExtension.CallALongRunningProcess(() =>
                {
                    try
                    {
                        // The run is reversed, so jobs are requested from the bottom of the
                        // on-screen run upwards.
                        toLoad.Reverse();
                        foreach (var it in toLoad)
                        {
                            if (model == null) return;
                            
                            // The path is copied into a local so each queued job uses the value
                            // read at scan time.
                            var relPath = it.RelPath;
                            model.ThumbnailWorker.RequestDoJob(() =>
                            {
                                try
                                {
                                    model.LoadThumbnailForFileAndCacheAndAll(relPath);
                                }
                                finally
                                {
                                    // IsVisible is set in finally, so an item whose thumbnail load
                                    // throws is still marked and is not queued again on later
                                    // scans.
                                    it.IsVisible = true;
                                }
                            });
                        }
                    }
                    finally
                    {
                        // The gate reopens once the jobs are queued, not when the thumbnails
                        // finish. A pending rerun is then started; it returns to the UI thread
                        // through BeginInvoke.
                        Interlocked.Exchange(ref checkingList, 0);
                        if (shouldCheck)
                        {
                            shouldCheck = false;
                            showVisibleItems();
                        }
                    }
                });
            }));
        }

        /// <summary>
        /// 1 while a background pass is queuing thumbnail jobs, 0 otherwise; it changes only
        /// through Interlocked calls.
        /// </summary>
        private int checkingList = 0;
        /// <summary>
        /// Set when a scan finds the gate closed; the pass that holds the gate clears it and scans
        /// again.
        /// </summary>
        private bool shouldCheck = false;

        /// <summary>
        /// Maps the child's render rectangle into the ancestor's coordinates and tests it against
        /// the ancestor's own rectangle from (0,0). Any overlap counts, even a row 5 px into view.
        /// TransformToAncestor throws if the child is not a descendant.
        /// </summary>
        protected bool IsFullyOrPartiallyVisible(FrameworkElement child, FrameworkElement scrollViewer)
        {
            var transform = child.TransformToAncestor(scrollViewer).TransformBounds(new Rect(new Point(0, 0), child.RenderSize));
            Rect clipBounds = new Rect(new Point(0, 0), scrollViewer.RenderSize);
            return clipBounds.IntersectsWith(transform);
        }

        /// <summary>
        /// Passes the selection change to the model unless it has SelectionShouldNotChange set.
        /// Items that are not entries become null slots in the arrays.
        /// </summary>
        private void FileListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var model = this.DataContext as CloudBrowserViewModel;
            if (model == null) return;

            FsEntryViewModel[] toSelect = (e.AddedItems as object[]).ToList().Select(x => x as FsEntryViewModel).ToArray();
            FsEntryViewModel[] toDeselect = (e.RemovedItems as object[]).ToList().Select(x => x as FsEntryViewModel).ToArray();


            if (!model.SelectionShouldNotChange)
            {
                model.UpdateSelectedItems(toSelect, toDeselect);
            }
        }

        /// <summary>
        /// Given to the model as RestoreSelected. It adds each saved entry to the existing
        /// selection without clearing it. It loops over a copy, so changes to the saved list made
        /// by the SelectionChanged handler cannot break the loop; null does nothing.
        /// </summary>
        public void RestoreSelection(List<FsEntryViewModel> saved)
        {
            if (saved != null)
                foreach (var i in saved.ToArray())
                    FileListBox.SelectedItems.Add(i);
        }

        /// <summary>
        /// Logs the right-click delete metric. It then deletes the multi-selection when there is
        /// one, or MySelectedItem in a one-item list; the same fallback is used by the copy, move
        /// and download handlers below.
        /// </summary>
        private void deleteMenuItem_Click(object sender, RoutedEventArgs e)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_RightClick_Delete);
            var model = this.DataContext as CloudBrowserViewModel;
            if (model == null)
            {
                return;
            }

            var toManage = model.SelectedItems.Count > 0 ? model.SelectedItems : new List<FsEntryViewModel>() { model.MySelectedItem };
            model.DeleteFilesCommand.Execute(toManage);
        }

        /// <summary>
        /// Copies the multi-selection, or MySelectedItem when nothing is multi-selected, through
        /// CopyFilesCommand.
        /// </summary>
        private void copyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var model = this.DataContext as CloudBrowserViewModel;
            if (model == null)
            {
                return;
            }

            var toManage = model.SelectedItems.Count > 0 ? model.SelectedItems : new List<FsEntryViewModel>() { model.MySelectedItem };
            model.CopyFilesCommand.Execute(toManage);
        }

        /// <summary>
        /// Moves the multi-selection, or MySelectedItem when nothing is multi-selected, through
        /// MoveFilesCommand.
        /// </summary>
        private void moveMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var model = this.DataContext as CloudBrowserViewModel;
            if (model == null)
            {
                return;
            }

            var toManage = model.SelectedItems.Count > 0 ? model.SelectedItems : new List<FsEntryViewModel>() { model.MySelectedItem };
            model.MoveFilesCommand.Execute(toManage);
        }

        /// <summary>
        /// Acts only when exactly one entry is chosen, and opens it through OpenFileCommand. A
        /// directory entry becomes null after the FsFileViewModel cast.
        /// </summary>
        private void downloadMenuItem_Click(object sender, RoutedEventArgs e)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_RightClick_Download);
            var model = this.DataContext as CloudBrowserViewModel;
            if (model == null)
            {
                return;
            }

            var toManage = model.SelectedItems.Count > 0 ? model.SelectedItems : new List<FsEntryViewModel>() { model.MySelectedItem };
            if (toManage.Count == 1)
            {
                model.OpenFileCommand.Execute(toManage.First() as FsFileViewModel);
            }
        }

        /// <summary>
        /// Downloads every selected entry, or the single MySelectedItem, through
        /// DownloadFilesCommand.
        /// </summary>
        private void downloadForcedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_CloudBrowser_RightClick_Download);
            var model = this.DataContext as CloudBrowserViewModel;
            if (model == null)
            {
                return;
            }

            model.DownloadFilesCommand.Execute(model.SelectedItems.Count > 0 ? model.SelectedItems : new List<FsEntryViewModel>() { model.MySelectedItem });
        }

        /// <summary>
        /// Depth-first, pre-order search of the visual tree that returns the first descendant of
        /// type childItem, or null when there is none.
        /// </summary>
        childItem FindVisualChild<childItem>(DependencyObject obj)
            where childItem : DependencyObject
        {

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is childItem)
                    return (childItem)child;
                else
                {
                    childItem childOfChild = FindVisualChild<childItem>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the element the menu was opened on, looks up both named EditableTextBlocks in its
        /// name scope, and puts each visible one into edit mode. If either name is missing or not
        /// an EditableTextBlock, nothing happens. The casts expect the clicked item to sit directly
        /// in a ContextMenu.
        /// </summary>
        private void renameMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var cMenu = (e.OriginalSource as MenuItem).Parent as ContextMenu;
            var ce = cMenu.PlacementTarget as FrameworkElement;
            if (ce == null)
            {
                return;
            }
            var rename_N = ce.FindName("editableNameN");
            if (!(rename_N is EditableTextBlock))
            {
                return;
            }
            var rename_R = ce.FindName("editableNameR");
            if (!(rename_R is EditableTextBlock))
            {
                return;
            }

            if ((rename_N as EditableTextBlock).IsVisible)
                (rename_N as EditableTextBlock).ActivateEditMode();

            if ((rename_R as EditableTextBlock).IsVisible)
                (rename_R as EditableTextBlock).ActivateEditMode();
        }

        private void fileUploadMenuItem_Click(object sender, RoutedEventArgs e)
        {
            uploadCommand(false);
        }

        /// <summary>
        /// True uploads a folder chosen in a browse dialog, false uploads files; nothing happens
        /// without a model.
        /// </summary>
        private void uploadCommand(bool v)
        {
            var model = this.DataContext as CloudBrowserViewModel;
            if (model == null)
            {
                return;
            }

            if (v)
            {
                model.UploadDirectoryWithBrowseCommand.Execute(null);
            }
            else
            {
                model.UploadFilesWithBrowseCommand.Execute(null);
            }
        }

        private void folderUploadMenuItem_Click(object sender, RoutedEventArgs e)
        {
            uploadCommand(true);
        }

        /// <summary>
        /// A left click on the upload HoverButton opens that button's own ContextMenu, and the
        /// event is marked handled.
        /// </summary>
        private void uploadButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var hb = sender as HoverButton;
            if (hb != null)
            {
                hb.ContextMenu.IsOpen = true;
                e.Handled = true;
            }
        }
        /// <summary>
        /// The list the current drag started from.
        /// </summary>
        private ListBox dragSource;
        /// <summary>
        /// The press point in window coordinates, set in FileListBox_PreviewMouseLeftButtonDown and
        /// compared on every move.
        /// </summary>
        Point start;

        /// <summary>
        /// A drag starts only with the left button held and the pointer moved past the system
        /// minimum drag distance, but no more than 20 px from the press on either axis. Example:
        /// press at (100,100) and move to (105,100) starts a drag; a jump to (130,100) is ignored.
        /// </summary>
        private void FileListBox_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
                return;
            var p1 = e.GetPosition(null);
            var diff = start - p1;
            if (Math.Abs(diff.X) > 20 ||
                Math.Abs(diff.Y) > 20)
                return;

            if (e.LeftButton == MouseButtonState.Pressed
                && (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance
                    || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                if (FileListBox.SelectedItems.Count == 0)
                    return;
                string[] data = null;
                // With one selected item, the entry under the pointer, not the selected one,
                // becomes the drag data. If the pointer is not over an entry, nothing is dragged.
                if (FileListBox.SelectedItems.Count == 1)
                {
                    var listview = sender as ListBox;
                    dragSource = listview;
                    FsEntryViewModel data1;
                    UIElement element;
                    data1 = GetDataFromListBox(dragSource, e.GetPosition(listview), out element) as FsEntryViewModel;

                    if (data1 == null)
                        return;
                    string format = null;
                    // The mounted-drive path is built as in Grid_KeyDown. Without the drive the
                    // raw RelPath, forward slashes included, is dragged, and the drop handlers
                    // treat it as internal.
                    if (WebDavUiHandler.DriveAvailable)
                    {
                        format = Path.Combine(WebDavMountHelper.DriveLetter + ":\\", data1.Host.TresorName, data1.RelPath);
                        format = format.Replace('/', '\\');
                        data = new string[] { format };
                    }
                    else
                    {
                        format = data1.RelPath.Replace('/', '\\');
                        data = new string[] { data1.RelPath };
                    }

                }
                else
                {
                    // With several items selected, the model's SelectedItems list supplies the
                    // paths, either relative with backslashes or rooted at the drive letter.
                    if (!WebDavUiHandler.DriveAvailable)
                    {
                        CloudBrowserViewModel model = this.DataContext as CloudBrowserViewModel;
                        if (model == null)
                            return;

                        data = new string[model.SelectedItems.Count];
                        for (int i = 0; i < model.SelectedItems.Count; ++i)
                        {
                            data[i] = model.SelectedItems[i].RelPath;
                            data[i] = data[i].Replace('/', '\\');
                        }
                    }
                    else
                    {
                        CloudBrowserViewModel model = this.DataContext as CloudBrowserViewModel;
                        if (model == null)
                            return;
                        data = new string[model.SelectedItems.Count];
                        for (int i = 0; i < model.SelectedItems.Count; ++i)
                        {
                            data[i] = Path.Combine(WebDavMountHelper.DriveLetter + ":\\", model.SelectedItems[i].Host.TresorName, model.SelectedItems[i].RelPath);
                            data[i] = data[i].Replace('/', '\\');
                        }
                    }

                }

                // The receiver gets the path array as FileDrop. DoDragDrop offers Copy only and
                // does not return until the drag ends.
                DataObject dragData = new DataObject(DataFormats.FileDrop, data);
                dragData.SetData(DataFormats.StringFormat, dragData);
                DragDrop.DoDragDrop(this.FileListBox, dragData, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Walks up from the hit element through its visual parents until ItemFromContainer gives a
        /// data item, and returns that item with its container. On reaching the list itself, or
        /// when nothing was hit, it returns null with a null container.
        /// </summary>
        static object GetDataFromListBox(ListBox source, Point point, out UIElement listItem)
        {
            var hitElement = source.InputHitTest(point);
            UIElement element = hitElement as UIElement;
            if (element != null)
            {
                object data = DependencyProperty.UnsetValue;
                while (data == DependencyProperty.UnsetValue)
                {
                    data = source.ItemContainerGenerator.
                        ItemFromContainer(element);
                    if (data == DependencyProperty.UnsetValue)
                    {
                        element = VisualTreeHelper.
                            GetParent(element) as UIElement;
                    }

                    if (element == source)
                    {
                        listItem = null;
                        return null;
                    }
                }
                if (data != DependencyProperty.UnsetValue)
                {
                    listItem = element;
                    return data;
                }
            }
            listItem = null;
            return null;
        }

        /// <summary>
        /// Climbs from the hit element looking for a ScrollBar. A click counts as empty only when
        /// there is no ScrollBar ancestor and no item container holds the hit element. The
        /// selection is cleared only when something was selected, but the empty flag is returned
        /// either way.
        /// </summary>
        bool unselectAllIfMouseClickIsInEmptyPartOfListView(MouseButtonEventArgs e)
        {
            var hr = VisualTreeHelper.HitTest(this, e.GetPosition(this));
            DependencyObject hit = hr.VisualHit;
            while (hit != null && !(hit is ScrollBar))
                hit = VisualTreeHelper.GetParent(hit);
            bool isInEmptyPartOfListView = hit == null && ItemsControl.ContainerFromElement(FileListBox, hr.VisualHit) == null;
            if (FileListBox.SelectedIndex >= 0 & isInEmptyPartOfListView)
            {
                FileListBox.UnselectAll();
            }
            return isInEmptyPartOfListView;
        }

        /// <summary>
        /// Records the drag start point, then clears the selection when the click landed on empty
        /// list space.
        /// </summary>
        private void FileListBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            start = e.GetPosition(null);

            unselectAllIfMouseClickIsInEmptyPartOfListView(e);
        }

        /// <summary>
        /// Returns a new Separator on each call, because one visual cannot sit in two menus or
        /// twice in the same menu.
        /// </summary>
        private static Separator separator()
        {
            return new Separator() { Style = (Style)App.Current.Resources["SeparatorContextMenuStyle"] };
        }

        /// <summary>
        /// Builds a directory context menu in code. An empty RelPath marks the current directory,
        /// and a reader without a local sync gets no menu for it. forEmptyArea adds Upload and
        /// Create folder for non-readers plus a View as submenu; other directories get link,
        /// download, DRM, copy-path, explorer and delete items.
        /// </summary>
        private void contextMenuForDirectoryItem(FsDirectoryViewModel item, bool openAtSelectedItem = true, bool forEmptyArea = false)
        {
            var model = this.DataContext as CloudBrowserViewModel;
            if (model == null)
            {
                return;
            }

            bool isActualDir = string.IsNullOrEmpty(item.RelPath);
            if (isActualDir && model.IsReader && !model.IsSyncedLocally)
            {
                return;
            }

            var cc = new ContextMenu()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuStyle"],
                PlacementTarget = null,
                DataContext = item,
                Placement = PlacementMode.Bottom,
                MinWidth = 160,
                HorizontalOffset = openAtSelectedItem ? 20 : 0
            };

            // The menu is anchored below the selected item's container, shifted 20 px when opened
            // at the item. Without a selection, or when not opened at the item, it opens at the
            // mouse point.
            var obj = FileListBox.SelectedItem;
            FileListBox.UpdateLayout();

            cc.PlacementTarget = FileListBox.ItemContainerGenerator.ContainerFromItem(obj) as UIElement;
            if (!openAtSelectedItem || FileListBox.SelectedItem == null)
            {
                cc.Placement = PlacementMode.MousePoint;
            }


            // The non-short-circuit & evaluates both flags but gives the same result as &&.
            if (!model.IsReader & forEmptyArea)
            {
                var upl = new MenuItem()
                {
                    Header = Properties.Resources.CloudBrowser_Upload,
                    IsEnabled = !model.IsMultiSelectionActive,
                };
                upl.Items.Add(
                    new MenuItem()
                    {
                        Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                        Header = Properties.Resources.CloudBrowser_UploadFiles,
                        Command = model.UploadFilesWithBrowseCommand,
                        IsEnabled = !model.IsMultiSelectionActive
                    });
                upl.Items.Add(
                    new MenuItem()
                    {
                        Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                        Header = Properties.Resources.CloudBrowser_UploadFolder,
                        Command = model.UploadDirectoryWithBrowseCommand,
                        IsEnabled = !model.IsMultiSelectionActive
                    });
                cc.Items.Add(upl);
                cc.Items.Add(
                    new MenuItem()
                    {
                        Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                        Header = Properties.Resources.CloudBrowser_CreateFolder,
                        Command = model.CreateFolderCommand,
                        IsEnabled = !model.IsMultiSelectionActive
                    });
            }
            if (forEmptyArea)
            {
                cc.Items.Add(separator());
                var view = new MenuItem()
                {
                    Header = Properties.Resources.CloudBrowser_ViewAs,
                };
                view.Items.Add(
                    new MenuItem()
                    {
                        Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                        Header = Properties.Resources.CloudBrowser_GridView,
                        Command = model.ViewIconsCommand
                    });
                view.Items.Add(
                    new MenuItem()
                    {
                        Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                        Header = Properties.Resources.CloudBrowser_ListView,
                        Command = model.ViewListCommand
                    });
                cc.Items.Add(view);
            }

            // Item-level entries only: they are skipped for the current directory and for
            // empty-area clicks.
            if (!isActualDir && !forEmptyArea)
            {
                cc.Items.Add(separator());
                var sh = new MenuItem()
                {
                    Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                    Header = Properties.Resources.LL_NoLinkShareDetails,
                    Command = model.ShareFolderTrueCommand,
                    Visibility = item.CanBeShared ? Visibility.Visible : Visibility.Collapsed,
                    CommandParameter = item,
                    IsEnabled = !model.IsMultiSelectionActive,
                };
                // The Click handlers only log metrics; the bound Command does the work. They are
                // removed when the menu first closes, as set up at the end of this branch.
                sh.Click += MenuItem_Click_8;
                cc.Items.Add(sh);
                var gl = new MenuItem()
                {
                    Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                    Header = Properties.Resources.LL_GetLink,
                    Command = model.GetLinkUrlCommand,
                    Visibility = item.HasLink ? Visibility.Visible : Visibility.Collapsed,
                    CommandParameter = item,
                    IsEnabled = !model.IsMultiSelectionActive,
                };
                gl.Click += MenuItem_Click_6;
                cc.Items.Add(gl);
                var el = new MenuItem()
                {
                    Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                    Header = Properties.Resources.LL_EditLink,
                    Command = model.EditLinkCommand,
                    Visibility = item.HasLink ? Visibility.Visible : Visibility.Collapsed,
                    CommandParameter = item,
                    IsEnabled = !model.IsMultiSelectionActive,
                };
                el.Click += MenuItem_Click_7;
                cc.Items.Add(el);
                var rv = new MenuItem()
                {
                    Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                    Header = Properties.Resources.LL_RevokeLink,
                    Command = model.RevokeLinkCommand,
                    Visibility = item.HasLink ? Visibility.Visible : Visibility.Collapsed,
                    CommandParameter = item,
                    IsEnabled = !model.IsMultiSelectionActive,
                };
                rv.Click += MenuItem_Click_9;
                cc.Items.Add(rv);


                cc.Items.Add(separator());
                cc.Items.Add(
                    new MenuItem()
                    {
                        Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                        Header = Properties.Resources.CloudBorwser_DirectoryContextMenu_Download,
                        Command = model.DownloadFolderCommand,
                        CommandParameter = item,
                        IsEnabled = !model.IsMultiSelectionActive
                    });
                // DRM removal is shown only in an RMS tresor, and only for AdminType or UserType
                // permission.
                cc.Items.Add(
                    new MenuItem()
                    {
                        Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                        Header = Properties.Resources.CloudBrowser_FileContextMenu_RemoveDrm,
                        Visibility = ((model.IsRmsTresor) && (model.Permission == TresorPermissionType.AdminType || model.Permission == TresorPermissionType.UserType))
                                        ? Visibility.Visible : Visibility.Collapsed,
                        Command = model.RemoveDrmProtectionFromFolderCommand,
                        CommandParameter = item,
                        IsEnabled = !model.IsMultiSelectionActive
                    });
                cc.Items.Add(separator());

                var cp = new MenuItem()
                {
                    Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                    Header = Properties.Resources.CloudBrowser_FileContextMenu_CopyFolderPath,
                    Command = model.CopyTresorFileLinkCommand,
                    CommandParameter = item
                };
                cp.Click += FolderListItemCopyPath_FromContext;
                cc.Items.Add(cp);

                // Open in Explorer appears only when the tresor is synced locally.
                if (model.IsSyncedLocally)
                {
                    cc.Items.Add(separator());
                    cc.Items.Add(
                        new MenuItem()
                        {
                            Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                            Header = Properties.Resources.CloudBrowser_OpenInExplorer,
                            Command = model.OpenExplorerAndSelectCommand,
                            CommandParameter = item,
                            IsEnabled = !model.IsMultiSelectionActive
                        });
                }
                // Readers get no Delete item.
                if (!model.IsReader)
                {
                    cc.Items.Add(separator());
                    cc.Items.Add(
                    new MenuItem()
                    {
                        Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                        Header = Properties.Resources.CloudBrowser_FileContextMenu_Delete,
                        Command = model.DeleteFolderCommand,
                        CommandParameter = item,
                        IsEnabled = !model.IsMultiSelectionActive
                    });
                }
                // ListenOnceRouted removes these Click handlers after the first Closed event,
                // since a fresh menu is built each time.
                cc.ListenOnceRouted("Closed", (sndr, rgs) =>
                    {
                        gl.Click -= MenuItem_Click_6;
                        el.Click -= MenuItem_Click_7;
                        sh.Click -= MenuItem_Click_8;
                        rv.Click -= MenuItem_Click_9;
                    }
                );
            }

            // Opening the menu is the last step, after placement and all items are set.
            cc.IsOpen = true;
        }

        /// <summary>
        /// Builds the file context menu. It is anchored to the selected item's container, not
        /// necessarily to the container of item, and returns without a menu when that container is
        /// not a ListViewItem.
        /// </summary>
        private void contextMenuForFileItem(FsFileViewModel item, bool openAtSelectedItem = true)
        {
            if (item == null)
            {
                return;
            }

            var cc = new ContextMenu()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuStyle"],
                Placement = PlacementMode.Bottom,
                DataContext = item,
                MinWidth = 160,
                HorizontalOffset = openAtSelectedItem ? 20 : 0
            };

            var obj = FileListBox.SelectedItem;
            FileListBox.UpdateLayout();
            var lvi = FileListBox.ItemContainerGenerator.ContainerFromItem(obj) as ListViewItem;

            if (lvi == null)
            {
                return;
            }

            // Goes from the container to its Border, then its ContentPresenter, then that
            // presenter's first child, which becomes the placement target. renameMenuItem_Click
            // later calls FindName on that element; if the tree differs, the target stays null.
            var border = VisualTreeHelper.GetChild(lvi, 0) as Border;
            if (border != null)
            {
                var cp = VisualTreeHelper.GetChild(border, 0) as ContentPresenter;
                if (cp != null)
                {
                    var cc2 = VisualTreeHelper.GetChild(cp, 0);
                    if (cc2 != null)
                    {
                        cc.PlacementTarget = cc2 as UIElement;
                    }
                }
            }

            if (!openAtSelectedItem)
            {
                cc.Placement = PlacementMode.MousePoint;
            }
            // With no browser model there is no menu, even though placement was already worked
            // out.
            if (!(this.DataContext is CloudBrowserViewModel))
            {
                return;
            }

            var mi = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoBoldContextMenuItemStyle"],
                Header = Properties.Resources.CloudBrowser_FileContextMenu_Open,
                Visibility = item.CanOpen ? Visibility.Visible : Visibility.Collapsed,
                Command = item.OpenCommand,
                IsEnabled = !item.IsMultiSelect
            };
            mi.Click += MenuItem_Click_4;
            var miL = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.LL_NoLinkShareDetails,
                Visibility = item.CanBeShared ? Visibility.Visible : Visibility.Collapsed,
                Command = item.EncryptedLinkCommand,
                IsEnabled = !item.IsMultiSelect
            };
            miL.Click += MenuItem_Click_2;
            var miGL = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.LL_GetLink,
                Visibility = item.HasLink ? Visibility.Visible : Visibility.Collapsed,
                Command = item.GetLinkUrlCommand,
                IsEnabled = !item.IsMultiSelect
            };
            miGL.Click += MenuItem_Click_5;
            var miEL = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.LL_EditLink,
                Visibility = item.HasLink ? Visibility.Visible : Visibility.Collapsed,
                Command = item.EditLinkCommand,
                IsEnabled = !item.IsMultiSelect
            };
            miEL.Click += MenuItem_Click;
            var rvl = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.LL_RevokeLink,
                Visibility = item.HasLink ? Visibility.Visible : Visibility.Collapsed,
                Command = item.RevokeLinkCommand,
                IsEnabled = !item.IsMultiSelect
            };
            rvl.Click += MenuItem_Click_10;
            // Both the Click handler, which downloads the selection, and the bound Command run on
            // a click: Click first, then Command. The item is enabled by IsFileSelect.
            var miD = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.CloudBrowser_FileContextMenu_Download,
                Command = item.OpenExplorerAndSelectCommand,
                IsEnabled = item.IsFileSelect,
            };
            miD.Click += downloadForcedMenuItem_Click;

            var miRD = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.CloudBrowser_FileContextMenu_RemoveDrm,
                Visibility = (item.IsRmsRemoveable) ? Visibility.Visible : Visibility.Collapsed,
                Command = item.RemoveDrmIndividuallyCommand,
                IsEnabled = !item.IsMultiSelect
            };

            // Copy, Move, Rename and Delete have no Command; their Click handlers do the work, and
            // all four are hidden for readers.
            var miC = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.CloudBrowser_FileContextMenu_Copy,
                Visibility = item.IsReader ? Visibility.Collapsed : Visibility.Visible,
                IsEnabled = item.IsFileSelect,
            };
            miC.Click += copyMenuItem_Click;
            var miM = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.CloudBrowser_FileContextMenu_Move,
                Visibility = item.IsReader ? Visibility.Collapsed : Visibility.Visible,
                IsEnabled = item.IsFileSelect,
            };
            miM.Click += moveMenuItem_Click;
            var miR = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.CloudBrowser_FileContextMenu_Rename,
                Visibility = item.IsReader ? Visibility.Collapsed : Visibility.Visible,
                IsEnabled = !item.IsMultiSelect,
            };
            miR.Click += renameMenuItem_Click;

            var miT = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.CloudBrowser_OpenInExplorer,
                Visibility = item.Host.IsSyncedLocally ? Visibility.Visible : Visibility.Collapsed,
                Command = item.OpenExplorerAndSelectCommand,
                IsEnabled = !item.IsMultiSelect,
            };

            MenuItem miA = null;
            miA = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.CloudBrowser_FileContextMenu_CopyFilePath,
                Command = item.CopyTresorFileLinkCommand,
                CommandParameter = item,
            };
            miA.Click += FileListItemCopyPath_FromContext;

            var miDD = new MenuItem()
            {
                Style = (Style)App.Current.Resources["ZenlavoContextMenuItemStyle"],
                Header = Properties.Resources.CloudBrowser_FileContextMenu_Delete,
                Visibility = item.IsReader ? Visibility.Collapsed : Visibility.Visible,
                IsEnabled = item.IsFileSelect,
            };

            miDD.Click += deleteMenuItem_Click;

            cc.Items.Add(mi);
            cc.Items.Add(miL);
            cc.Items.Add(miGL);
            cc.Items.Add(miEL);
            cc.Items.Add(rvl);
            cc.Items.Add(separator());
            cc.Items.Add(miD);
            cc.Items.Add(miRD);
            cc.Items.Add(separator());
            cc.Items.Add(miC);
            cc.Items.Add(miM);
            cc.Items.Add(miR);
            // The extra separator appears only when miT is visible, that is, when the host is
            // synced locally.
            if (item.Host.IsSyncedLocally)
            {
                cc.Items.Add(separator());
            }
            cc.Items.Add(miT);
            cc.Items.Add(separator());
            if (miA != null)
                cc.Items.Add(miA);
            cc.Items.Add(separator());
            cc.Items.Add(miDD);

            // Removes the Click handlers added above once the menu has closed.
            cc.ListenOnceRouted("Closed", (sndr, rgs) =>
            {
                mi.Click -= MenuItem_Click_4;
                miD.Click -= downloadForcedMenuItem_Click;
                miL.Click -= MenuItem_Click_2;
                miGL.Click -= MenuItem_Click_5;
                miEL.Click -= MenuItem_Click;
                miC.Click -= copyMenuItem_Click;
                miM.Click -= moveMenuItem_Click;
                miR.Click -= renameMenuItem_Click;
                miDD.Click -= deleteMenuItem_Click;
                rvl.Click -= MenuItem_Click_10;
            });

            cc.IsOpen = true;
        }

        /// <summary>
        /// A right press on empty list space clears the selection and opens the current directory's
        /// menu at the mouse point. The event is marked handled; a press on an item returns so
        /// other handlers can act.
        /// </summary>
        private void FileListBox_OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var model = this.DataContext as CloudBrowserViewModel;
            if (!unselectAllIfMouseClickIsInEmptyPartOfListView(e) || model == null)
            {
                return;
            }

            contextMenuForDirectoryItem(model.ActualDirectory, false, true);

            e.Handled = true;
        }

        /// <summary>
        /// Opens the file menu at the mouse point on right button up. A directory DataContext casts
        /// to null, so no menu opens, but the event is still marked handled.
        /// </summary>
        private void fileIconsContent_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            contextMenuForFileItem((sender as ContentControl)?.DataContext as FsFileViewModel, false);
            e.Handled = true;
        }

        /// <summary>
        /// Logs the GetLink metric from the file menu; the DataContext type chooses folder or file.
        /// </summary>
        private void MenuItem_Click_5(object sender, RoutedEventArgs e)
        {
            var vm = (sender as MenuItem).DataContext as FsEntryViewModel;
            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_GetLink_FromContextMenu, vm is FsDirectoryViewModel ? LinkMetricType.folder : LinkMetricType.file);
        }

        /// <summary>
        /// Logs the link-modify metric for the file menu's Edit link item.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            var vm = (sender as MenuItem).DataContext as FsEntryViewModel;
            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Modify_FromContextMenu, vm is FsDirectoryViewModel ? LinkMetricType.folder : LinkMetricType.file);
        }

        /// <summary>
        /// Logs the GetLink metric for the directory menu's Get link item.
        /// </summary>
        private void MenuItem_Click_6(object sender, RoutedEventArgs e)
        {
            var vm = (sender as MenuItem).DataContext as FsEntryViewModel;
            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_GetLink_FromContextMenu, vm is FsDirectoryViewModel ? LinkMetricType.folder : LinkMetricType.file);
        }

        /// <summary>
        /// Logs the link-modify metric for the directory menu's Edit link item.
        /// </summary>
        private void MenuItem_Click_7(object sender, RoutedEventArgs e)
        {
            var vm = (sender as MenuItem).DataContext as FsEntryViewModel;
            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Modify_FromContextMenu, vm is FsDirectoryViewModel ? LinkMetricType.folder : LinkMetricType.file);
        }

        /// <summary>
        /// Logs the share metric for the directory menu's share item.
        /// </summary>
        private void MenuItem_Click_8(object sender, RoutedEventArgs e)
        {
            var vm = (sender as MenuItem).DataContext as FsEntryViewModel;
            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_FromContextMenu, vm is FsDirectoryViewModel ? LinkMetricType.folder : LinkMetricType.file);
        }

        /// <summary>
        /// Logs the revoke metric for the directory menu's Revoke link item.
        /// </summary>
        private void MenuItem_Click_9(object sender, RoutedEventArgs e)
        {
            var vm = (sender as MenuItem).DataContext as FsEntryViewModel;
            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Revoke_FromContextMenu, vm is FsDirectoryViewModel ? LinkMetricType.folder : LinkMetricType.file);
        }

        /// <summary>
        /// Logs the revoke metric for the file menu's Revoke link item.
        /// </summary>
        private void MenuItem_Click_10(object sender, RoutedEventArgs e)
        {
            var vm = (sender as MenuItem).DataContext as FsEntryViewModel;
            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Revoke_FromContextMenu, vm is FsDirectoryViewModel ? LinkMetricType.folder : LinkMetricType.file);
        }

        /// <summary>
        /// Makes the grid focusable and focuses it so key presses reach the browser's key handlers.
        /// Focus is taken only when the main window already has keyboard focus inside it.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            var g = sender as Grid;
            if (g == null)
            {
                return;
            }
            if (App.Current.MainWindow.IsKeyboardFocusWithin)
            {
                g.Focusable = true;
                g.Focus();
            }
        }

        /// <summary>
        /// Same focus rule as Grid_Loaded, applied to the content grid.
        /// </summary>
        private void cloudBrowserRealContent_Loaded(object sender, RoutedEventArgs e)
        {
            var g = sender as Grid;
            if (g == null)
            {
                return;
            }
            if (App.Current.MainWindow.IsKeyboardFocusWithin)
            {
                g.Focusable = true;
                g.Focus();
            }
        }

        private void FileListBox_PreviewMouseMove_1(object sender, MouseEventArgs e)
        {
        }

        private void _this_PreviewMouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// While a drag passes over a folder entry, the host tooltip names that folder; the
        /// highlight is left to ContentControl_DragEnter_1.
        /// </summary>
        private void ContentControl_DragEnter(object sender, DragEventArgs e)
        {
            var contentcontrol = sender as ContentControl;
            var dir = contentcontrol?.DataContext as FsDirectoryViewModel;
            if (dir != null)
            {
                (App.Current.MainWindow as WindowHost)?.UpdateDragDropTooltipText("Drop to upload into " + dir.Name);
            }
        }

        /// <summary>
        /// Clears the folder's drop highlight when the drag leaves it.
        /// </summary>
        private void ContentControl_DragLeave(object sender, DragEventArgs e)
        {
            var contentcontrol = sender as ContentControl;
            var dir = contentcontrol?.DataContext as FsDirectoryViewModel;
            if (dir != null)
            {
                dir.IsDropTargetForNow = false;
            }
        }

        /// <summary>
        /// Also clears the highlight on mouse leave, so a highlight left by an ended drag is
        /// removed.
        /// </summary>
        private void ContentControl_MouseLeave(object sender, MouseEventArgs e)
        {
            var contentcontrol = sender as ContentControl;
            var dir = contentcontrol?.DataContext as FsDirectoryViewModel;
            if (dir != null)
            {
                dir.IsDropTargetForNow = false;
            }
        }

        /// <summary>
        /// Highlights a folder only when the control accepted the drag, meaning DragEnter left
        /// AllowDrop true.
        /// </summary>
        private void ContentControl_DragEnter_1(object sender, DragEventArgs e)
        {
            if (!this.AllowDrop)
            {
                return;
            }

            var contentcontrol = sender as ContentControl;
            var dir = contentcontrol?.DataContext as FsDirectoryViewModel;
            if (dir != null)
            {
                dir.IsDropTargetForNow = true;
            }
        }

        /// <summary>
        /// Handles a drop on one folder entry. Marking the event handled keeps CloudBrowser_Drop
        /// from also acting on this drop.
        /// </summary>
        private void ContentControl_Drop(object sender, DragEventArgs e)
        {
            if (!this.AllowDrop)
            {
                return;
            }

            e.Handled = true;

            resetDrop();

            var contentcontrol = sender as ContentControl;
            var dir = contentcontrol?.DataContext as FsDirectoryViewModel;
            var data = e.Data.GetData(DataFormats.FileDrop) as string[];

            try
            {
                if (dir != null)
                {
                    dir.IsDropTargetForNow = false;
                    if (data != null && data.Length > 0)
                    {
                        // A drop counts as internal when the first path is relative, or rooted on
                        // the mounted drive. StartsWith checks the drive letter alone, so with
                        // letter Z, Z:\Team\a.txt matches.
                        var isInternalDrop = !Path.IsPathRooted(data[0]) || (Path.IsPathRooted(data[0]) && WebDavUiHandler.DriveAvailable && data[0].StartsWith(WebDavMountHelper.DriveLetter));
                        if (isInternalDrop)
                        {
                            // Internal drops pass only file names, so Z:\Team\docs\a.txt becomes
                            // a.txt. External drops pass full paths to DropOuterItemsCommand.
                            // Exceptions from either command are swallowed.
                            var localFileNames = data.Select(Path.GetFileName).ToArray();
                            dir.DropItemsCommand.Execute(localFileNames);
                        }
                        else
                        {
                            dir.DropOuterItemsCommand.Execute(data);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Logs the copy-path metric with type file and location context_menu.
        /// </summary>
        private void FileListItemCopyPath_FromContext(object sender, RoutedEventArgs e)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_ZenlavoPath_CopyPathClicked, new Dictionary<string, string> { { "type", "file" }, { "location", "context_menu" } });
        }

        /// <summary>
        /// Logs the copy-path metric with type folder and location context_menu.
        /// </summary>
        private void FolderListItemCopyPath_FromContext(object sender, RoutedEventArgs e)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_ZenlavoPath_CopyPathClicked, new Dictionary<string, string> { { "type", "folder" }, { "location", "context_menu" } });
        }

        /// <summary>
        /// Logs the copy-path metric with type file and location shortcut.
        /// </summary>
        private void FileListItemCopyPath_FromShortcut()
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_ZenlavoPath_CopyPathClicked, new Dictionary<string, string> { { "type", "file" }, { "location", "shortcut" } });
        }

        /// <summary>
        /// Logs the copy-path metric with type folder and location shortcut.
        /// </summary>
        private void FolderListItemCopyPath_FromShortcut()
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_ZenlavoPath_CopyPathClicked, new Dictionary<string, string> { { "type", "folder" }, { "location", "shortcut" } });
        }

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
        }
    }
}
