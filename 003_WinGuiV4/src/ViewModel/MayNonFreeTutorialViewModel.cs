/*
 * Drives a tutorial dialog whose pages 0 to 2 each have their own auxiliary image and left and
 * right button texts, above a slider of three images. OnPage is the one piece of state. The
 * commands only move it up or down, and a change callback registered in the constructor bounds it
 * and rewrites the image path and texts for the new page. The right button advances until the last
 * page, where it invokes the CloseDialog action supplied from outside. The left button opens a web
 * page on pages 1 and 2. Each new instance also logs a metric that the tutorial was shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using WinGuiV4.Controls;
using WinGuiV4.GuiModel;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    public class MayNonFreeTutorialViewModel : ViewModelBase
    {
        #region Properties

        private string _tutorialAuxiliaryImagePath;
        public String TutorialAuxiliaryImagePath
        {
            get { return _tutorialAuxiliaryImagePath; }
            set
            {
                if (string.Equals(_tutorialAuxiliaryImagePath, value, StringComparison.Ordinal)) return;
                _tutorialAuxiliaryImagePath = value;
                NotifyPropertyChanged("TutorialAuxiliaryImagePath");
            }
        }

        private int _onPage;
        public int OnPage
        {
            get { return _onPage; }
            set
            {
                if (_onPage == value) return;
                _onPage = value;
                // ShowDoubleButtons and IsOnLastPage are computed from OnPage, so their
                // notifications are raised here along with OnPage's own.
                NotifyPropertyChanged("ShowDoubleButtons");
                NotifyPropertyChanged("IsOnLastPage");
                NotifyPropertyChanged("OnPage");
            }
        }

        private ICommand _prevCommand;
        public ICommand PrevCommand
        {
            get { return _prevCommand; }
            set
            {
                if (Equals(_prevCommand, value)) return;
                _prevCommand = value;
                NotifyPropertyChanged("PrevCommand");
            }
        }

        private ICommand _nextCommand;
        public ICommand NextCommand
        {
            get { return _nextCommand; }
            set
            {
                if (Equals(_nextCommand, value)) return;
                _nextCommand = value;
                NotifyPropertyChanged("NextCommand");
            }
        }

        private ICommand _leftButtonCommand;
        public ICommand LeftButtonCommand
        {
            get { return _leftButtonCommand; }
            set
            {
                if (Equals(_leftButtonCommand, value)) return;
                _leftButtonCommand = value;
                NotifyPropertyChanged("LeftButtonCommand");
            }
        }

        private ICommand _rightButtonCommand;
        public ICommand RightButtonCommand
        {
            get { return _rightButtonCommand; }
            set
            {
                if (Equals(_rightButtonCommand, value)) return;
                _rightButtonCommand = value;
                NotifyPropertyChanged("RightButtonCommand");
            }
        }

        private List<SliderImage> _images;
        public List<SliderImage> Images
        {
            get { return _images; }
            set
            {
                if (Equals(_images, value)) return;
                _images = value;
                NotifyPropertyChanged("Images");
            }
        }

        private Action _closeDialog;
        public Action CloseDialog
        {
            get { return _closeDialog; }
            set
            {
                if (Equals(_closeDialog, value)) return;
                _closeDialog = value;
                NotifyPropertyChanged("CloseDialog");
            }
        }

        private string _leftBlueButtonText;
        public string LeftBlueButtonText
        {
            get { return _leftBlueButtonText; }
            set
            {
                if (string.Equals(_leftBlueButtonText, value, StringComparison.Ordinal)) return;
                _leftBlueButtonText = value;
                NotifyPropertyChanged("LeftBlueButtonText");
            }
        }

        private string _rightBorderedButtonText;
        public string RightBorderedButtonText
        {
            get { return _rightBorderedButtonText; }
            set
            {
                if (string.Equals(_rightBorderedButtonText, value, StringComparison.Ordinal)) return;
                _rightBorderedButtonText = value;
                NotifyPropertyChanged("RightBorderedButtonText");
            }
        }

        public bool ShowDoubleButtons
        {
            get
            {
                // True on every page except the first: OnPage 1 or 2 gives true, OnPage 0 gives
                // false.
                return !(OnPage == 0);
            }
        }

        public bool IsOnLastPage
        {
            // Uses Consts.MayNonFreeTutorialLastPageNumber, the same bound the OnPage callback
            // clamps to and the right button tests.
            get { return OnPage == Consts.MayNonFreeTutorialLastPageNumber; }
        }

        #endregion properties

        #region Constructors

        public MayNonFreeTutorialViewModel()
        {
            UserSessionLogger.Instance.LogMetricAlways(WhatsNewMetricsType.WhatsNewTutorialShown, false);
            
            // These first-page values come from resources. The page-0 branch of the OnPage
            // callback sets literal texts instead, including an empty left text, so returning to
            // page 0 shows those.
            LeftBlueButtonText = Resources.MessageBox_Upgrade;
            RightBorderedButtonText = Resources.Tutorial_Next;
            TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/may_tutor_aux_nf_01.png"; 
            Images = new List<SliderImage> 
            {
                new SliderImage ("One","pack://application:,,,/Images/tutorial/may_tutor01b.png"),
                new SliderImage ("Two","pack://application:,,,/Images/tutorial/may_tutor02.png"),
                new SliderImage ("Three","pack://application:,,,/Images/tutorial/may_tutor03.png")
            };

            // OnPage is already 0, so this assignment returns early without notifying. Since the
            // callback is also registered afterward, the page-0 branch is not applied at
            // construction.
            OnPage = 0;
           

            // Runs on each OnPage change: a matching page sets its image and texts, and then the
            // value is clamped into 0 through the last page. Clamping assigns OnPage again and
            // raises another notification. For example, Prev on page 0 gives -1, which matches no
            // case and is reset to 0.
            this.OnPropertyChanged(x => x.OnPage, () =>
            {
                switch (OnPage)
                {
                    case 0:
                        TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/may_tutor_aux_nf_01.png";
                        LeftBlueButtonText = "";
                        RightBorderedButtonText = "Next";
                        break;
                    case 1:
                        TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/may_tutor_aux_nf_02.png";
                        LeftBlueButtonText = "Get Zenlavo for Linux";
                        RightBorderedButtonText = "Next";
                        break;
                    case 2:
                        TutorialAuxiliaryImagePath = "pack://application:,,,/Images/tutorial/may_tutor_aux_nf_03.png";
                        LeftBlueButtonText = "Check Zenlavo Resources";
                        RightBorderedButtonText = "Finish";
                        break;
                }
                if (OnPage > Consts.MayNonFreeTutorialLastPageNumber)
                {
                    OnPage = Consts.MayNonFreeTutorialLastPageNumber;
                }
                if (OnPage < 0)
                {
                    OnPage = 0;
                }
            });

            // There is no lower bound here; the OnPage callback pulls negative values back to 0.
            PrevCommand = new DelegateCommand(param => OnPage--);

            // Pages 1 and 2 each open their own site through CommonUtils.NavigateToWebsite, and on
            // any other page the command does nothing.
            LeftButtonCommand = new DelegateCommand(param =>
            {
                if (OnPage == 1)
                {
                    CommonUtils.NavigateToWebsite("https://vendor.example/download/linux?w-wnt");
                    return;
                }
                if (OnPage == 2)
                    {
                        CommonUtils.NavigateToWebsite("https://vendor.example/resources?w-wnt");
                    }
            });

            // NextCommand is read when this runs, not when it is created, so it works even though
            // NextCommand is assigned below. Before the last page it delegates to NextCommand; on
            // the last page it invokes CloseDialog instead.
            RightButtonCommand = new DelegateCommand(param =>
            {
                if (OnPage != Consts.MayNonFreeTutorialLastPageNumber)
                {
                    NextCommand.Execute(null);
                    return;
                }
                CloseDialog.SafeInvoke();
            });

            // There is no upper check here; the OnPage callback clamps any overshoot back to the
            // last page.
            NextCommand = new DelegateCommand(param => OnPage++);
        }

        #endregion constructors
    }
}
