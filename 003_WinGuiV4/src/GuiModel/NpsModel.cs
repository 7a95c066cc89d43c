/*
 * Runs a rating survey dialog, with the constructor binding the view model's five commands to
 * either completing or cancelling the survey. Completing sends the selected rating and the opinion
 * text. Both paths make the backend call inside DoTaskAsync, log any exception or returned error,
 * and then go back to the dialog's dispatcher to reset the busy flags and close it with Exit. A
 * failed completion also shows an error dialog, and a successful one shows a thank-you toast.
 */
using System;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.GuiModel
{
	class NpsModel : DestroyableTaskGuard
	{
		public NpsViewModel NpsVM { get; set; }
		private UserSpecificObjects CurrentUser { get; set; }
		
		public NpsModel(UserSpecificObjects currentUser) : base (false)
		{
			NpsVM = new NpsViewModel();
			CurrentUser = currentUser;

			NpsVM.CloseAfterRatedCommand = new DelegateCommand((a) =>
			{
				// SendingResponse is set before the async work starts and is reset on the GUI
				// thread once that work ends.
				NpsVM.SendingResponse = true;
				completeSurveyAndClose();
			});
			
			NpsVM.LaterCommand = new DelegateCommand((a) =>
			{
				NpsVM.ClosingWindow = true;
				cancelSurveyAndClose();
			});

			NpsVM.SendFeedbackCommand = new DelegateCommand((a) =>
			{
				NpsVM.SendingResponse = true;
				completeSurveyAndClose();
			});

			NpsVM.ExitOnFeedbackCommand = new DelegateCommand((a) =>
			{
				completeSurveyAndClose();
			});

			NpsVM.ExitOnRatingCommand = new DelegateCommand((a) =>
			{
				NpsVM.ClosingWindow = true;
				cancelSurveyAndClose();
			});
		}

		private void cancelSurveyAndClose()
		{
			this.DoTaskAsync(() =>
			{
				// err starts as an unknown error, so if the call throws, err is never replaced and
				// is still checked below.
				IGarrimexError err = WinZenlavoError.CreateUnknownError("Unknown error");
				try
				{
					err = CurrentUser.ExecuteCancelNpsSurvey(GlobalCanRunProvider);
				}
				catch (Exception ex)
				{
					CurrentUser.Global.Log(true, "Failed to cancel NPS survey!", ex, WinguiErrorCodes.NpsError, LogSeverity.kFatalSeverity);
				}

				if (err.IsError)
				{
					CurrentUser.Global.Log(true, $"Failed to cancel NPS survey! {err.ErrorString}", WinguiErrorCodes.NpsError, LogSeverity.kFatalSeverity, err);
				}
				// Cancelling closes the dialog whether or not the backend call succeeded.
				RunOnGui(() =>
				{
					NpsVM.SendingResponse = false;
					NpsVM.ClosingWindow = false;
					NpsVM.Close(ModalDialogResult.Exit);
				});
			});
		}

		private void completeSurveyAndClose()
		{
			this.DoTaskAsync(() =>
			{
				IGarrimexError err = WinZenlavoError.CreateUnknownError("Unknown error");
				try
				{
					err = CurrentUser.ExecuteCompleteNpsSurvey((uint)NpsVM.SelectedRating, NpsVM.OpinionText, GlobalCanRunProvider);
				}
				catch (Exception ex)
				{
					CurrentUser.Global.Log(true, "Failed to cancel NPS survey!", ex, WinguiErrorCodes.NpsError, LogSeverity.kFatalSeverity);
				}

				if (err.IsError)
				{
					CurrentUser.Global.Log(true, $"Failed to complete NPS survey! {err.ErrorString}", WinguiErrorCodes.NpsError, LogSeverity.kFatalSeverity, err);
					RunOnGui(() =>
					{
						NpsVM.SendingResponse = false;
						NpsVM.ClosingWindow = false;
						NpsVM.Close(ModalDialogResult.Exit);
						MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.Nps_FailedToSendResponse, Properties.Resources.MessageBox_OK);
					});
					// Returning here skips the thank-you toast after a failure.
					return;
				}
				
				ToastManager.Instance.ShowToastNotification(Properties.Resources.Nps_ThankYou, MessageBoxIconTypes.Success);
				RunOnGui(() =>
				{
					NpsVM.SendingResponse = false;
					NpsVM.ClosingWindow = false;
					NpsVM.Close(ModalDialogResult.Exit);
				});
			});
		}
		
		public void RunOnGui(Action act)
		{
			// The action is queued at ApplicationIdle priority, so it runs after pending
			// higher-priority work on the dialog's dispatcher rather than at once.
			NpsVM.Dispatcher.BeginInvoke(act, DispatcherPriority.ApplicationIdle);
		}

		public override void BeforeStopEverything()
		{	
		}

		public override void Dispose()
		{
		}

		override public void Refresh()
		{
		}
	}
}
