using System.Windows.Controls;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// The pending page of the main window (its DataContext is PendingModel's PendingViewModel): the tresors the user is invited to,
	/// the invitations the user sent that are not accepted yet (revocable) and the business's pending invitations.
	/// </summary>
	public partial class PendingWindow : UserControl
	{
		public PendingWindow()
		{
			InitializeComponent();
		}
	}
}
