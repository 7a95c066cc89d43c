using System.Windows;
using System.Windows.Controls;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// The registration page; its data is the registration model's view-model (App resource "registerWindowModel").
	/// </summary>
	public partial class RegisterWindow : UserControl
	{
		public RegisterWindow()
		{
			this.InitializeComponent();

			var model = Application.Current.Resources["registerWindowModel"] as RegisterModel;
			if (model != null)
			{
				model.RegisterWindowVM.Dispatcher = new WpfEventDispatcher(this.Dispatcher);
				this.DataContext = model.RegisterWindowVM;
			}
		}
	}
}
