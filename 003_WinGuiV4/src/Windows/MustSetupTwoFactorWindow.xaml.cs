using System.Windows.Controls;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// The page that says the company's policy requires two-factor sign-in to be set up; its opener sets the data (MustSetupTwoFactorModel.TwoFactorVM).
	/// </summary>
	public partial class MustSetupTwoFactorWindow : UserControl
	{
		public MustSetupTwoFactorWindow()
		{
			this.InitializeComponent();
		}
	}
}
