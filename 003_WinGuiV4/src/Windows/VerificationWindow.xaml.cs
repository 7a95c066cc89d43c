using System.Windows;
using System.Windows.Controls;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// The e-mail verification page; its data is the verification model's view-model (App resource "verificationModel").
	/// </summary>
	public partial class VerificationWindow : UserControl
	{
		public VerificationWindow()
		{
			this.InitializeComponent();

			var model = Application.Current.Resources["verificationModel"] as VerificationModel;
			if (model != null)
			{
				model.VerificationVM.Dispatcher = new WpfEventDispatcher(this.Dispatcher);
				this.DataContext = model.VerificationVM;
			}
		}
	}
}
