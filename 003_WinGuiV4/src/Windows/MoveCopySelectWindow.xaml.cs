using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Controls;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// Interaction logic for MoveCopySelectWindow.xaml
	/// </summary>
	public partial class MoveCopySelectWindow : UserControl, IDialogUserControl
	{
		public MoveCopySelectWindow()
		{
			this.InitializeComponent();
			this.Loaded += MoveCopySelectWindow_Loaded;
		}

		private void MoveCopySelectWindow_Loaded(object sender, RoutedEventArgs e)
		{
			MoveCopySelectViewModel vm = this.DataContext as MoveCopySelectViewModel;
			if (vm != null)
			{
                vm.CloseDialog = new Action<bool>(this.close);
				if (vm.IsWarningMode)
				{
					this.proceedButton.Focus();
				}
				else
				{
					this.cancelSelectButton.Focus();
				}
			}
		}

		private void _this_PreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
		}

		private void _this_Activated(object sender, EventArgs e)
		{
		}

		private void _this_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape) {
                e.Handled = true;
				this.close(false);
			}
		}

		private void close(bool success)
		{
			try
			{
				MoveCopySelectViewModel vm = this.DataContext as MoveCopySelectViewModel;
				if (vm != null)
				{
					vm.MyDialogResult = success;
				}

                this.HostWindow.ReportBlockingDialogResultAndClose(ModalDialogResult.Yes);
                if (this.Closed != null)
                {
                    this.Closed(false);
                }
            }
            catch //  System.InvalidOperationException -- if the object has already been closed
			{
                this.HostWindow.ReportBlockingDialogResultAndClose(ModalDialogResult.Exit);
                if (this.Closed != null)
                {
                    this.Closed(false);
                }
			}
		}
 

		private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
		{
		
		}

		private void tree_Expanded(object sender, RoutedEventArgs e)
		{
            TreeViewItem tvi = e.OriginalSource as TreeViewItem;

            if (tvi == null)
            {
                return;
            }

            ClassicTreeItemViewModel item = tvi.DataContext as ClassicTreeItemViewModel;
            MoveCopySelectViewModel main = this.DataContext as MoveCopySelectViewModel;
            if(main == null)
            {
                return;
            }

            main.ExpandItemCommand.Execute(item);
        }

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			this.close(false);
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			this.close(false);	   
		}

		private void tree_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (!(sender is TreeViewItem))
			{
				return;
			}

			if (!(e.OriginalSource is TextBlock))
			{
				return;
			}

			if (!(sender as TreeViewItem).IsSelected)
			{
				return;
			}

			ClassicTreeItemViewModel item = (sender as TreeViewItem).DataContext as ClassicTreeItemViewModel;
			if (item == null)
			{
				return;
			}
			e.Handled = true;
			item.DoubleClickCommand.Execute(null);
		}
		private void cancelWarningBtn_Click(object sender, RoutedEventArgs e)
		{
			WinGuiV4.Utilities.UserSessionLogger.Instance.LogMetricAlways(WinGuiV4.Utilities.ExtendedMetricsType.ExtendedMetrics_v3_MoveCopyRename_WarningCancelled, false);
			this.close(false);
		}

		private void tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{

            MoveCopySelectViewModel vm = this.DataContext as MoveCopySelectViewModel;
            if(vm == null)
            {
                return;
            }

            if(!vm.IsSelectMode || vm.InitializingTree)
            {
                return;
            }

            vm.IsMoveCopyEnabled = true;
		}

		private void tree_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{

            MoveCopySelectViewModel vm = this.DataContext as MoveCopySelectViewModel;
            if( vm == null)
            {
                return;
            }

            if (vm.InitializingTree)
            {
                return;
            }

            vm.IsMoveCopyEnabled = true;
		}

		#region IDialogUserControl Members

		public IDialogHostWindow HostWindow
		{ get; set; }

		public void Close(bool blockingClose)
		{
            this.HostWindow.ReportBlockingDialogResultAndClose(ModalDialogResult.Exit);
			if (this.Closed != null)
			{
				this.Closed(blockingClose);
			}
		}

		public bool CanClose()
		{
			return false;
		}

		public int IsTopAligned()
		{
			return 50;
		}

		public event Action<bool> Closed;

		#endregion

        private void interrupt_Click(object sender, RoutedEventArgs e)
        {
            close(false);
        }
    }
}
