/*
 * Drives a six-page tutorial dialog whose slides, captions and button layout depend on the user's
 * subscription, read once from the global cloud info in the constructor. OnPage is the shared
 * state. A handler registered on its changes picks the auxiliary image and both button captions
 * for the page, reusing the captured subscription so the side image matches the slide chosen at
 * build time, and then clamps the page into range. The big button opens an upgrade or web page and
 * logs a metric chosen by page. The small button advances until page 5 and then calls CloseDialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using WinGuiV4.Properties;
using WinGuiV4.Controls;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;
using Action = System.Action;
using Clipboard = System.Windows.Clipboard;
using MessageBox = System.Windows.MessageBox;

namespace WinGuiV4.ViewModel
{
	public class SselTutorialViewModel : ViewModelBase
	{
		#region private fields

		private string tutorialAuxiliaryImagePath;
		private int onPage;
		private ICommand prevCommand;
		private ICommand nextCommand;
		private ICommand bigButtonCommand;
		private ICommand smallButtonCommand;
		private List<SliderImage> images;
		private Action closeDialog;
		private bool isBusiness;
		private string bigButtonText;
		private string smallButtonText;

		#endregion

		#region public accessors fields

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
		/// Also re-announces ShowDoubleButtons and IsOnLastPage, both of which are computed from
		/// this value.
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

		public ICommand BigButtonCommand
		{
			get { return bigButtonCommand; }
			set
			{
				if (ReferenceEquals(bigButtonCommand, value)) return;
				bigButtonCommand = value;
				NotifyPropertyChanged("BigButtonCommand");
			}
		}

		public ICommand SmallButtonCommand
		{
			get { return smallButtonCommand; }
			set
			{
				if (ReferenceEquals(smallButtonCommand, value)) return;
				smallButtonCommand = value;
				NotifyPropertyChanged("SmallButtonCommand");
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

		/// <summary>
		/// ShowDoubleButtons also depends on this flag, so a change here re-announces it as well.
		/// </summary>
		public bool IsBusiness
		{
			get { return isBusiness; }
			set
			{
				if (isBusiness == value) return;
				isBusiness = value;
				NotifyPropertyChanged("ShowDoubleButtons");
				NotifyPropertyChanged("IsBusiness");
			}
		}

		public string BigButtonText
		{
			get { return bigButtonText; }
			set
			{
				if (string.Equals(bigButtonText, value)) return;
				bigButtonText = value;
				NotifyPropertyChanged("BigButtonText");
			}
		}

		public string SmallButtonText
		{
			get { return smallButtonText; }
			set
			{
				if (string.Equals(smallButtonText, value)) return;
				smallButtonText = value;
				NotifyPropertyChanged("SmallButtonText");
			}
		}

		/// <summary>
		/// Pages 4 and 5 always show two buttons, and pages 2 and 3 do so only for non-Business
		/// users; for example, a Business user on page 2 gets false, while a Basic user on page 2
		/// gets true.
		/// </summary>
		public bool ShowDoubleButtons
		{
			get
			{
				if (!IsBusiness && (OnPage == 2 || OnPage == 3)) return true;
				if (OnPage == 4 || OnPage == 5) return true;
				return false;
			}
		}

		public bool IsOnLastPage
		{
			get { return OnPage == Consts.SselTutorialLastPageNumber; }
		}

		#endregion

		public SselTutorialViewModel()
		{
			{
				UserSessionLogger.Instance.LogMetricAlways(WhatsNewMetricsType.WhatsNewTutorialShown);
				BigButtonText = Resources.MessageBox_Upgrade;
				SmallButtonText = Resources.SselTutorial_Skip;
				TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/t2_tutor_aux_00.png";
				// The local role is captured by the page handler below, so the images list and the
				// per-page image choices for this instance all follow this single read.
				var role = App.Current.Global.CloudInfo.GetSubscription();
				IsBusiness = role == SubscriptionType.Business;

				Images = new List<SliderImage>();
				Images.Add(new SliderImage("One", @"pack://application:,,,/Images/tutorial/ssel_tutor00.png"));
				Images.Add(new SliderImage("Two", @"pack://application:,,,/Images/tutorial/ssel_tutor01.png"));

				// Slides three and four have variants: Basic gets the b variant of slide three,
				// and every role except Business gets the b variant of slide four. The page
				// handler applies the same tests to the auxiliary images on pages 2 and 3.
				if (role == SubscriptionType.Basic)
					Images.Add(new SliderImage("Three", @"pack://application:,,,/Images/tutorial/ssel_tutor02b.png"));
				else
					Images.Add(new SliderImage("Three", @"pack://application:,,,/Images/tutorial/ssel_tutor02.png"));

				if (role == SubscriptionType.Business)
					Images.Add(new SliderImage("Four", @"pack://application:,,,/Images/tutorial/ssel_tutor03.png"));
				else
					Images.Add(new SliderImage("Four", @"pack://application:,,,/Images/tutorial/ssel_tutor03b.png"));

				Images.Add(new SliderImage("Five", @"pack://application:,,,/Images/tutorial/ssel_tutor04.png"));
				Images.Add(new SliderImage("Six", @"pack://application:,,,/Images/tutorial/ssel_tutor05.png"));
				// onPage already defaults to 0, so this raises nothing; until the page first
				// changes, the auxiliary image is the one assigned above rather than the page-0
				// path in the switch below.
				OnPage = 0;
				this.OnPropertyChanged(x => x.OnPage, () =>
				{
					switch (OnPage)
					{
						// Pages 0 and 1 leave the captions untouched, so stepping back from page 2
						// to page 1 keeps the page-2 captions.
						case 0:
							TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/ssel_tutor_aux_00.png";
							break;
						case 1:
							TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/ssel_tutor_aux_01.png";
							break;
						case 2:
							if (role == SubscriptionType.Basic)
								TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/ssel_tutor_aux_02b.png";
							else
								TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/ssel_tutor_aux_02.png";
							BigButtonText = Resources.SselTutorial_UpgradeLargerFiles;
							SmallButtonText = Resources.SselTutorial_Skip;
							break;
						case 3:
							if (role == SubscriptionType.Business)
								TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/ssel_tutor_aux_03.png";
							else
								TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/ssel_tutor_aux_03b.png";
							BigButtonText = Resources.SselTutorial_UpgradeElPassword;
							SmallButtonText = Resources.SselTutorial_Skip;
							break;
						case 4:
							TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/ssel_tutor_aux_04.png";
							BigButtonText = Resources.SselTutorial_ZenlavoWeb;
							SmallButtonText = Resources.SselTutorial_Skip;
							break;
						case 5:
							TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/ssel_tutor_aux_05.png";
							BigButtonText = Resources.SselTutorial_LearnTips;
							SmallButtonText = Resources.SselTutorial_Finish;
							break;
					}

					// Reassigning OnPage raises another change and reruns this handler on the
					// clamped value; for example Prev on page 0 gives -1, no case matches, and
					// this line resets it to 0.
					if (OnPage > Consts.SselTutorialLastPageNumber) OnPage = Consts.SselTutorialLastPageNumber;
					if (OnPage < 0) OnPage = 0;
				});
				PrevCommand = new DelegateCommand(_ => { OnPage--; });
				// Pages 0 to 3 all fall into the upgrade branch, but only pages 2 and 3 log an
				// upgrade metric there; pages 4 and 5 open their own web pages and log their own
				// metrics.
				BigButtonCommand = new DelegateCommand(_ =>
				{
					if (OnPage == 5 || OnPage == 4)
					{
						if (OnPage == 5)
						{
							CommonUtils.NavigateToWebsite("https://vendor.example/see-tips");
							UserSessionLogger.Instance.LogMetricAlways(WhatsNewMetricsType.LearnZenlavoTipsPressed);
						}
						else if (OnPage == 4)
						{
							CommonUtils.NavigateToWebsite("https://web.vendor.example");
							UserSessionLogger.Instance.LogMetricAlways(WhatsNewMetricsType.ZenlavoWebLinkPressed);
						}
					}
					else
					{
						CommonUtils.NavigateToUpgradeSite(App.Current.Global, UpgradeMetricsType.UpgradeMetrics_Tutorial);
						if (OnPage == 2) UserSessionLogger.Instance.LogMetricAlways(WhatsNewMetricsType.FileSizeLimitUpgradePressed);
						else if (OnPage == 3) UserSessionLogger.Instance.LogMetricAlways(WhatsNewMetricsType.PasswordProtectedELUpgradePressed);
					}
				});
				// Advances on every page except 5, where it calls the CloseDialog action set by
				// the dialog's owner. NextCommand is assigned after this line, but it is read only
				// when the command runs.
				SmallButtonCommand = new DelegateCommand(_ =>
				{
					if (OnPage != 5)
					{
						NextCommand.Execute(null);
					}
					else
					{
						CloseDialog.SafeInvoke();
					}
				});
				// Goes through the OnPage setter, so a step past the last page is undone by the
				// clamp in the change handler.
				NextCommand = new DelegateCommand(_ => ++OnPage);
			}
		}
	}
}
