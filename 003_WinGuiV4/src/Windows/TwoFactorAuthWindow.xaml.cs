using System.Windows;
using System.Windows.Controls;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// The two-factor sign-in page; its data is the two-factor model's view-model (App resource "twoFactorAuthModel").
	/// </summary>
	public partial class TwoFactorAuthWindow : UserControl
	{
		public TwoFactorAuthWindow()
		{
			this.InitializeComponent();

			var model = Application.Current.Resources["twoFactorAuthModel"] as TwoFactorAuthModel;
			if (model != null)
			{
				model.TwoFactorAuthVM.Dispatcher = new WpfEventDispatcher(this.Dispatcher);
				this.DataContext = model.TwoFactorAuthVM;
			}
		}
	}
}
