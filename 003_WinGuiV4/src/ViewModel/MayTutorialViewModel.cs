/*
 * Drives a four-page tutorial dialog, with OnPage as its one piece of state. A handler registered
 * in the constructor reacts to each page change: it swaps the auxiliary image path and both button
 * captions, then clamps the page into range. Prev and Next step OnPage by one. The right button
 * advances until the last page and then calls the CloseDialog action set by the dialog's owner.
 * The left button opens a web page that depends on the current page.
 */
using System.Windows.Input;
using WinGuiV4.Controls;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;
using System;
using System.Collections.Generic;
using System.Windows;
using WinGuiV4.Properties;
using Action = System.Action;

namespace WinGuiV4.ViewModel
{
	public class MayTutorialViewModel : ViewModelBase
	{
		#region private fields

		private string tutorialAuxiliaryImagePath;
		private int onPage;
		private ICommand prevCommand;
		private ICommand nextCommand;
		private ICommand leftButtonCommand;
		private ICommand rightButtonCommand;
		private List<SliderImage> images;
		private Action closeDialog;
		private string leftBlueButtonText;
		private string rightBorderedButtonText;

		#endregion

		#region public fields

		public string TutorialAuxiliaryImagePath
		{
			get { return tutorialAuxiliaryImagePath; }
			set
			{
				if (string.Equals(tutorialAuxiliaryImagePath, value)) return;
				tutorialAuxiliaryImagePath = value;
				NotifyPropertyChanged("TutorialAuxiliaryImagePath");
			}
		}

		/// <summary>
		/// Also raises notifications for ShowDoubleButtons and IsOnLastPage, because both are
		/// computed from this value and have no setters of their own to announce a change.
		/// </summary>
		public int OnPage
		{
			get { return onPage; }
			set
			{
				if (onPage == value) return;
				onPage = value;
				NotifyPropertyChanged("ShowDoubleButtons");
				NotifyPropertyChanged("IsOnLastPage");
				NotifyPropertyChanged("OnPage");
			}
		}

		public ICommand PrevCommand
		{
			get { return prevCommand; }
			set
			{
				if (ReferenceEquals(prevCommand, value)) return;
				prevCommand = value;
				NotifyPropertyChanged("PrevCommand");
			}
		}

		public ICommand NextCommand
		{
			get { return nextCommand; }
			set
			{
				if (ReferenceEquals(nextCommand, value)) return;
				nextCommand = value;
				NotifyPropertyChanged("NextCommand");
			}
		}

		public ICommand LeftButtonCommand
		{
			get { return leftButtonCommand; }
			set
			{
				if (ReferenceEquals(leftButtonCommand, value)) return;
				leftButtonCommand = value;
				NotifyPropertyChanged("LeftButtonCommand");
			}
		}

		public ICommand RightButtonCommand
		{
			get { return rightButtonCommand; }
			set
			{
				if (ReferenceEquals(rightButtonCommand, value)) return;
				rightButtonCommand = value;
				NotifyPropertyChanged("RightButtonCommand");
			}
		}

		public List<SliderImage> Images
		{
			get { return images; }
			set
			{
				if (ReferenceEquals(images, value)) return;
				images = value;
				NotifyPropertyChanged("Images");
			}
		}

		public Action CloseDialog
		{
			get { return closeDialog; }
			set
			{
				if (ReferenceEquals(closeDialog, value)) return;
				closeDialog = value;
				NotifyPropertyChanged("CloseDialog");
			}
		}

		public string LeftBlueButtonText
		{
			get { return leftBlueButtonText; }
			set
			{
				if (string.Equals(leftBlueButtonText, value)) return;
				leftBlueButtonText = value;
				NotifyPropertyChanged("LeftBlueButtonText");
			}
		}

		public string RightBorderedButtonText
		{
			get { return rightBorderedButtonText; }
			set
			{
				if (string.Equals(rightBorderedButtonText, value)) return;
				rightBorderedButtonText = value;
				NotifyPropertyChanged("RightBorderedButtonText");
			}
		}


		/// <summary>
		/// False only on page 1, the one page whose left caption the change handler sets to empty;
		/// every other value, including out-of-range ones, gives true.
		/// </summary>
		public bool ShowDoubleButtons
		{
			get
			{
				if (OnPage == 1) return false;
				return true;
			}
		}

		public bool IsOnLastPage
		{
			get { return OnPage == Consts.MayTutorialLastPageNumber; }
		}

		#endregion

		public MayTutorialViewModel()
		{
			UserSessionLogger.Instance.LogMetricAlways(WhatsNewMetricsType.WhatsNewTutorialShown);
			LeftBlueButtonText = Resources.MessageBox_Upgrade;
			RightBorderedButtonText = Resources.Tutorial_Next;
			TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/may_tutor_aux_00.png";
			Images = new List<SliderImage>
			{
				new SliderImage("One", @"pack://application:,,,/Images/tutorial/may_tutor00.png"),
				new SliderImage("Two", @"pack://application:,,,/Images/tutorial/may_tutor01.png"),
				new SliderImage("Three", @"pack://application:,,,/Images/tutorial/may_tutor02.png"),
				new SliderImage("Four", @"pack://application:,,,/Images/tutorial/may_tutor03.png"),
			};
			// The field already defaults to 0, so the setter returns early and raises nothing; the
			// captions and image assigned above are what page 0 shows until OnPage first changes.
			OnPage = 0;
			// Registered to run when OnPage changes; a value outside 0 to 3 matches no case and
			// keeps the previous captions and image.
			this.OnPropertyChanged(x => x.OnPage, () =>
			{
				switch (OnPage)
				{
					case 0:
						TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/may_tutor_aux_00.png";
						LeftBlueButtonText = "Get started";
						RightBorderedButtonText = "Next";
						break;
					case 1:
						TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/may_tutor_aux_01.png";
						LeftBlueButtonText = "";
						RightBorderedButtonText = "Next";
						break;
					case 2:
						TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/may_tutor_aux_02.png";
						LeftBlueButtonText = "Get Zenlavo for Linux";
						RightBorderedButtonText = "Next";
						break;
					case 3:
						TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/may_tutor_aux_03.png";
						LeftBlueButtonText = "Check Zenlavo Resources";
						RightBorderedButtonText = "Finish";
						break;
				}

				// Clamping assigns OnPage again, which raises a fresh change notification, so one
				// step past either end is undone; for example Prev on page 0 yields -1, no case
				// matches, and this line sets it back to 0.
				if (OnPage > Consts.MayTutorialLastPageNumber) OnPage = Consts.MayTutorialLastPageNumber;
				if (OnPage < 0) OnPage = 0;
			});
			// Decrements with no lower-bound check; the change handler is what pulls a negative
			// page back to 0.
			PrevCommand = new DelegateCommand(_ => { OnPage--;});
			// Page 1 does nothing here, matching its empty left caption.
			LeftButtonCommand = new DelegateCommand(_ =>
			{
				if (OnPage == 0)
				{
					CommonUtils.NavigateToUpgradeSite(App.Current.Global, UpgradeMetricsType.UpgradeMetrics_Tutorial);
				}
				else if (OnPage == 2)
				{
					CommonUtils.NavigateToWebsite("https://vendor.example/download/linux?w-wnt");
				}
				else if (OnPage == 3)
				{
					CommonUtils.NavigateToWebsite("https://vendor.example/resources?w-wnt");
				}
			});
			// NextCommand is assigned below this line, but the lambda reads the property only when
			// the command runs, after the constructor has finished.
			RightButtonCommand = new DelegateCommand(_ =>
			{
				if (OnPage != Consts.MayTutorialLastPageNumber)
				{
					NextCommand.Execute(null);
				}
				else
				{
					CloseDialog.SafeInvoke();
				}
			});
			// Pre-increments through the property setter, so the clamp in the change handler also
			// stops this at the last page.
			NextCommand = new DelegateCommand(_ => ++OnPage);
		}
	}
}
