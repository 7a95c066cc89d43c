/*
 * Shows a sign-out prompt inside a host window that expects a blocking result. The button reports
 * No. The interface Close reports Exit whatever flag it receives. Both paths then raise Closed
 * with false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// Interaction logic for SignOutWindow.xaml
	/// </summary>
	public partial class SignOutWindow : UserControl, IDialogUserControl
	{
		public SignOutWindow()
		{
			this.InitializeComponent();
		}

		private void UserControl_KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			this.close(ModalDialogResult.No);
		}

		private void close(ModalDialogResult res)
		{
			// The result goes through HostWindow, so it must be assigned before any close path
			// runs.
			this.HostWindow.ReportBlockingDialogResultAndClose(res);
			if (this.Closed != null) this.Closed(false);
		}

		#region IDialogUserControl implementation

		public IDialogHostWindow HostWindow { get; set; }

		public void Close(bool blockingClose)
		{
			this.HostWindow.ReportBlockingDialogResultAndClose(ModalDialogResult.Exit);
			if (this.Closed != null) this.Closed(false);
		}

		public event Action<bool> Closed;

		public bool CanClose() { return false; }
		public int IsTopAligned() { return 20; }

		#endregion

		private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// The link is opened only when the sender is a TextBlock whose DataContext is a
			// string; any other click does nothing.
			if ((sender as TextBlock)?.DataContext is string link)
			{
				CommonUtils.ProcessStart(link);
			}
		}
	}
}
