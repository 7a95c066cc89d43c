using System.Windows;
using System.Windows.Controls;
using WinGuiV4.GuiModel.Login;
using WinGuiV4.Utilities;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// The sign-in page; its data is the sign-in model's view-model (App resource "loginModel").
	/// </summary>
	public partial class LoginWindow : UserControl
	{
		public LoginWindow()
		{
			this.InitializeComponent();

			var model = Application.Current.Resources["loginModel"] as LoginModel;
			if (model != null)
			{
				model.LoginVM.Dispatcher = new WpfEventDispatcher(this.Dispatcher);
				this.DataContext = model.LoginVM;
			}
		}
	}
}
