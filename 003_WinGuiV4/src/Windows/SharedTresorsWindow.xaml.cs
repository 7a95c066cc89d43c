/*
 * Shows a dialog of shared tresor entries inside a host window. Clicking an entry's text or image
 * passes that entry's TresorId to the UserViewModel's TresorCommand, then closes the dialog. Every
 * close path ends in Close(false), which asks the host to close without reporting a nonblocking
 * result and then raises Closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// Interaction logic for SharedTresorsWindow.xaml
	/// </summary>
	public partial class SharedTresorsWindow : UserControl, IDialogUserControl
	{
		public SharedTresorsWindow()
		{
			this.InitializeComponent();
		}

		private void TextBlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			UserViewModel mvm = this.DataContext as UserViewModel;
			// The clicked element's DataContext is the list item, while this control's DataContext
			// supplies the command.
			var tvm = (sender as TextBlock).DataContext as SharedTresorViewModel;
			// If this control's DataContext is not a UserViewModel, the command is skipped, but
			// the dialog still closes.
			if (mvm != null) mvm.TresorCommand.Execute(tvm.TresorId);
			this.close();
		}

		private void Image_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			UserViewModel mvm = this.DataContext as UserViewModel;
			var tvm = (sender as Image).DataContext as SharedTresorViewModel;
			if (mvm != null) mvm.TresorCommand.Execute(tvm.TresorId);
			this.close();
		}

		#region IDialogUserControl implementation

		private void WinX_Click(object sender, RoutedEventArgs e)
		{
			this.close();
		}

		private void close()
		{
			this.Close(false);
		}

		public IDialogHostWindow HostWindow { get; set; }

		public void Close(bool blockingClose)
		{
			// HostWindow must be assigned before this runs. Closed subscribers run only after the
			// host has been told to close.
			this.HostWindow.CloseWithoutReportingNonblockingDialogResult();
			if (this.Closed != null) this.Closed(blockingClose);
		}

		public event Action<bool> Closed;

		public bool CanClose() { return false; }
		public int IsTopAligned() { return 20; }

		#endregion
	}
}
