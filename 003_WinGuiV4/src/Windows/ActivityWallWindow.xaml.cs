/*
 * Hosts the activity wall as a dialog control and turns view events into commands on the view
 * models found in DataContext. Once loaded, it listens to the main window's PreviewKeyDown so that
 * Escape closes the dialog; unloading removes that listener and also its own Loaded and Unloaded
 * handlers. Scrolling near the bottom of the list schedules a delayed history load, which runs
 * through the view model's dispatcher. Every close path goes through HostWindow, which must be set
 * before closing, and then raises Closed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using System.Windows.Media.Animation;
using System.Threading;
using System.Runtime.CompilerServices;
using SmartFormat;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for ActivityWallWindow.xaml
    /// </summary>
	public partial class ActivityWallWindow : UserControl, IDialogUserControl
	{



        public ActivityWallWindow()
        {
            InitializeComponent();

            // DataContext is read straight after InitializeComponent, so only a context already
            // present at that point receives the dispatcher here; a context assigned later is not
            // touched by this constructor.
            var avmBase = this.DataContext as ActivityWallBaseViewModel;
            if( avmBase != null )
            {
                // Wraps this control's WPF Dispatcher so the view model can post work back to the
                // UI thread, which the scroll handler relies on.
                avmBase.Dispatcher = new WpfEventDispatcher( Dispatcher );
            }

            Loaded += ActivityWallWindow_Loaded;
            Unloaded += ActivityWallWindow_Unloaded;
        }

        void ActivityWallWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both lifecycle handlers are detached, so a later Loaded on this instance will
                // not subscribe to the main window's key event again.
                Loaded -= ActivityWallWindow_Loaded;
                Unloaded -= ActivityWallWindow_Unloaded;

                // The application or its main window may already be gone at this point, and any
                // exception raised during cleanup is swallowed.
                if (App.Current != null && App.Current.MainWindow != null)
                {
                    App.Current.MainWindow.PreviewKeyDown -= Window_KeyDown;
                }
            }
            catch
            {


            }
        }

        void ActivityWallWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Subscribing on the main window catches Escape wherever focus sits in that window,
            // and PreviewKeyDown tunnels, so the key is seen before child controls handle it.
            App.Current.MainWindow.PreviewKeyDown += Window_KeyDown;
        }




        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                close();
            }
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Acts as a toggle: a group with IsNotHidden runs HideResolvedCommand, and any other
            // group runs ResolveCommand. A sender that is not a Grid, or has no group as its
            // context, is ignored.
            var group = (sender as Grid)?.DataContext as ActivityGroupViewModel;

            if (group == null)
                return;

            if (group.IsNotHidden)
                group.HideResolvedCommand.Execute(null);
            else
                group.ResolveCommand.Execute(null);
        }


        private void TresorSmoothScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {

                var listBox = sender as ListBox;
                if (listBox == null)
                    return;

                // Takes the first ScrollViewer inside the ListBox's visual tree; First throws if
                // there is none, and the catch below absorbs that.
                var scrollViewer = listBox.GetVisualChildCollection<ScrollViewer>().First();


                // A position within 3 px of the bottom counts as the end. For example, offset 998
                // with scrollable height 1000 gives 2 and triggers a load, while 997 gives 3 and
                // does not.
                if (Math.Abs(scrollViewer.VerticalOffset - scrollViewer.ScrollableHeight) < 3)
                {
                    var avm = scrollViewer.DataContext as ActivityWallBaseViewModel;
                    if (avm == null)
                        return;

                    // Waits one second off the UI thread, then posts LoadSomeHistoryCommand back
                    // through the view model's dispatcher. Each qualifying scroll event schedules
                    // its own load.
                    AsyncExtension.CallALongRunningProcess(() =>
                    {
                        Thread.Sleep(1000);
                        if (avm == null)
                            return;

                        avm?.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            avm.LoadSomeHistoryCommand?.Execute(null);
                        }));

                    });
                }
            }
            catch
            {
                // empty
            }
        }

        private void comboActivities_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both combo boxes trigger the same filter refresh, and only when the context is an
            // ActivityWallViewModel.
            if (DataContext is ActivityWallViewModel)
                (DataContext as ActivityWallViewModel).RefreshFilters();
        }

        private void comboUsers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is ActivityWallViewModel)
                (DataContext as ActivityWallViewModel).RefreshFilters();
        }

        private void DockPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var panel = sender as DockPanel;
            if (panel?.ContextMenu != null)
            {
                e.Handled = true;
                // A ContextMenu sits outside the element's visual tree and does not inherit its
                // DataContext, so the row's model is copied across before the menu opens on a left
                // click.
                panel.ContextMenu.DataContext = panel.DataContext;
                panel.ContextMenu.IsOpen = true;
                e.Handled = true;
            }
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // All four menu handlers share this guard: a command runs only for a
            // DetailedFileActivityViewModel that is resolved and is not an
            // UnresolvedActivityViewModel.
            var model = (sender as MenuItem)?.DataContext as DetailedFileActivityViewModel;
            if (model != null && !model.Unresolved && !(model is UnresolvedActivityViewModel))
                model.OpenInExplorerCommand.Execute(null);
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            var model = (sender as MenuItem)?.DataContext as DetailedFileActivityViewModel;
            if (model != null && !model.Unresolved && !(model is UnresolvedActivityViewModel))
                model.OpenLocationCommand.Execute(null);
        }

        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            var model = (sender as MenuItem)?.DataContext as DetailedFileActivityViewModel;
            if (model != null && !model.Unresolved && !(model is UnresolvedActivityViewModel))
                model.DownloadFileCommand.Execute(null);
        }

        private void MenuItem_Click_3(object sender, RoutedEventArgs e)
        {
            var model = (sender as MenuItem)?.DataContext as DetailedFileActivityViewModel;
            if (model != null && !model.Unresolved && !(model is UnresolvedActivityViewModel))
                model.OpenWithDriveCommand.Execute(null);
        }




        void close()
        {
            Close(false);

        }

        public IDialogHostWindow HostWindow { get; set; }

        /// <summary>
        /// The host is closed without reporting a result whatever the flag says; blockingClose is
        /// only passed on to Closed subscribers.
        /// </summary>
        public void Close(bool blockingClose)
        {
            HostWindow.CloseWithoutReportingNonblockingDialogResult();
            Closed?.Invoke( blockingClose );
        }

        public bool CanClose()
        {
            return true;
        }

        public event Action<bool> Closed;

        public int IsTopAligned()
        {
            return 20;
        }

        private void WinX_Click(object sender, RoutedEventArgs e)
        {
            close();
        }
    }





}
