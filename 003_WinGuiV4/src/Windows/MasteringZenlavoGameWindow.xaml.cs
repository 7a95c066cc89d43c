using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using DotNetApiInterface.Enums;
using WinGuiV4.ViewModel;
using WinGuiV4.Controls;
using WinGuiV4.Utilities;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// Interaction logic for MasteringZenlavoGameWindow.xaml
	/// </summary>
	public partial class MasteringZenlavoGameWindow : Window
	{
		private double adjustTop = -1;
		private double adjustLeft = -1;

		public MasteringZenlavoGameWindow()
		{
			InitializeComponent();
			this.Loaded += MasteringZenlavoGameWindow_Loaded;
			Activated += MasteringZenlavoGameWindow_Activated;
			SourceInitialized += MasteringZenlavoGameWindow_SourceInitialized;
		}

		private void MasteringZenlavoGameWindow_SourceInitialized(object sender, EventArgs e)
		{
			if (adjustTop > 0){
                this.Top += adjustTop;
				return;
			}

			if (adjustLeft > 0) {
				this.Left += adjustLeft;
				return;
			}

			if (adjustLeft < -2) {
				this.Left += adjustLeft;
				return;
			}

		}

		internal void SetTopAdjust(double value)
		{
			this.adjustTop = value;
		}

		internal void SetLeftAdjust(double value)
		{
			this.adjustLeft = value;
		}

		private void MasteringZenlavoGameWindow_Activated(object sender, EventArgs e)
		{
			(this.DataContext as MasteringZenlavoGameViewModel)?.RefreshCommand.Execute(this);
		}

		private async void MasteringZenlavoGameWindow_Loaded(object sender, RoutedEventArgs e)
		{
			UserSessionLogger.Instance.LogMetricAlways(GamificationMetricsType.GamificationMetrics_GamificationWindowOpened, false);
			await Task.Delay(TimeSpan.FromMilliseconds(250));
			this.Focus();
			this.Activate();
		}

		private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton != MouseButton.Left) {
				return;
			}

			try {
				this.DragMove();
			} catch (InvalidOperationException ) {

			}
		}

		private void _this_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape) {
                e.Handled = true;
				this.close();
			}
		}

		private void CancelWinButton_Click(object sender, RoutedEventArgs e)
		{
			this.close();
		}

		private void close()
		{
			this.Close();
		}

		private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			MasteringZenlavoGameViewModel model = this.DataContext as MasteringZenlavoGameViewModel;
			GameItemViewModel content = (sender as FrameworkElement)?.DataContext as GameItemViewModel;

			if (content == null || model == null)
			{
				return;
			}

			switch (content.Event)
			{
				case GamificationEvent.GamificationEvent_MobileInstalled:
					model.ZenlavoMobileCommand.Execute(this);
					break;

				case GamificationEvent.GamificationEvent_WebLogin:
					model.ZenlavoWebCommand.Execute(this);
					break;
			}
		}

		private void theGamificationName_MouseEnter(object sender, MouseEventArgs e)
		{
			//for sure. if the mouse get trapped in VirtualToast's container overlay (which isn't focused), we should stop trapping the mouse cursor.
			this.Focus();
			this.Activate();

			MasteringZenlavoGameViewModel model = this.DataContext as MasteringZenlavoGameViewModel;
			GameItemViewModel content = (sender as FrameworkElement)?.DataContext as GameItemViewModel;

			if (content == null || model == null)
			{
				return;
			}

			switch (content.Event)
			{
				case GamificationEvent.GamificationEvent_CreateFolder:
					model.ShowNewTresorCommand.Execute(this);
					break;

				case GamificationEvent.GamificationEvent_Upload:
					model.UploadFileCommand.Execute(this);
					break;

				case GamificationEvent.GamificationEvent_CreateShareLink:
					model.ShowTresorShareCommand.Execute(this);
					break;

				case GamificationEvent.GamificationEvent_CreateEncryptedLink:
					model.ShowFileLinkSendCommand.Execute(this);
					break;

				case GamificationEvent.GamificationEvent_VisitMyAccount:
					model.ShowVisitMyAccountCommand.Execute(this);
					break;

				case GamificationEvent.GamificationEvent_VisitSiteAdminCenter:
					model.ShowAdminCenterCommand.Execute(this);
					break;

				case GamificationEvent.GamificationEvent_AssignVaultMembers:
					model.ShowUserAssignCommand.Execute(this);
					break;

				default:
					break;
			}
		}

		private void theGamificationName_MouseLeave(object sender, MouseEventArgs e)
		{
			(this.DataContext as MasteringZenlavoGameViewModel)?.HideTooltipCommand.Execute(this);
		}

		private void theGamificationName_Loaded(object sender, RoutedEventArgs e)
		{
            TextBlock tb = sender as TextBlock;
            this.updateOffset(tb);
		}

        private void updateOffset(TextBlock tb)
        {
            GameItemViewModel vm = tb?.DataContext as GameItemViewModel;
			const double tooltipWidthFallback = 280;
            if (tb == null || vm == null || !vm.IsSelfPopup) {
                return;
            }

			const double extraOffset = 3;
			double tbWidth = tb.ActualWidth;
			double descLength = vm.Description.Length;
			if (descLength > 46)
				descLength = 46;

			double predictedPopupWidth = descLength * 5.178571428571429 + 30;

			double popupWidth = popupMap.ContainsKey(vm.Event) ? popupMap[vm.Event] : (predictedPopupWidth < 50 || predictedPopupWidth > tooltipWidthFallback ? tooltipWidthFallback : predictedPopupWidth);
			if (tbWidth < popupWidth)
			{
				//describes jump to the right side
				ToolTipService.SetHorizontalOffset(tb, tbWidth + ((popupWidth - tbWidth) / 2) + extraOffset);
			}
			else
			{
				//describes jump to the left side
				ToolTipService.SetHorizontalOffset(tb, popupWidth + ((tbWidth - popupWidth) / 2) + extraOffset);
			}
		}

		private async void ToolTip_Loaded(object sender, RoutedEventArgs e)
		{
			ToolTip tt = sender as ToolTip;
			if (tt == null)
			{
				return;
			}

			GameItemViewModel vm = tt.DataContext as GameItemViewModel;
			if (vm == null)
			{
				return;
			}

			//saves content width into view model. we are going to use this information for more than one element. 
			vm.PopupActualWidth = tt.ActualWidth;
            if (tt.ActualWidth > 1e-09)
			{
				popupMap[vm.Event] = tt.ActualWidth;
                this.updateOffset(tt.PlacementTarget as TextBlock);
			}
		}

        private static Dictionary<GamificationEvent, double> popupMap = new Dictionary<GamificationEvent, double>();
	}
}
