using System.Windows.Controls;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// The page that shows a conflict with the company's policy; its opener sets the data (AdminPolicyModel.AdminPolicyVM).
	/// </summary>
	public partial class AdminPolicyConflictWindow : UserControl
	{
		public AdminPolicyConflictWindow()
		{
			this.InitializeComponent();
		}
	}
}
