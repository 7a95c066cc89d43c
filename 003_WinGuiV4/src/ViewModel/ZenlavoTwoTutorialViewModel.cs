/*
 * Drives a three-page tutorial whose current page is the OnPage index. A handler registered in the
 * constructor reacts to OnPage changes by picking the auxiliary image for pages 0 to 2 and
 * clamping OnPage into 0 to TresTwoTutorialLastPageNumber. PrevCommand and NextCommand only move
 * OnPage by one and rely on that clamp, and IsOnLastPage is derived from OnPage rather than
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Input;
using WinGuiV4.Controls;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    public class ZenlavoTwoTutorialViewModel : ViewModelBase
    {
        private string tutorialAuxiliaryImagePath;

        public string TutorialAuxiliaryImagePath
        {
            get { return tutorialAuxiliaryImagePath; }
            set
            {
                // Ordinal comparison so identical paths raise no change notification.
                if (string.Equals(tutorialAuxiliaryImagePath, value, StringComparison.Ordinal))
                    return;

                tutorialAuxiliaryImagePath = value;
                NotifyPropertyChanged("TutorialAuxiliaryImagePath");
            }
        }

        private int onPage;
        public int OnPage
        {
            get { return onPage; }
            set
            {
                if (onPage == value)
                    return;

                onPage = value;
                // IsOnLastPage has no backing field, so raising it here is how bindings learn it
                // may have changed.
                NotifyPropertyChanged("IsOnLastPage");
                NotifyPropertyChanged("OnPage");
            }
        }

        private ICommand prevCommand;
        public ICommand PrevCommand
        {
            get { return prevCommand; }
            set
            {
                if (prevCommand == value)
                    return;

                prevCommand = value;
                NotifyPropertyChanged("PrevCommand");
            }
        }

        private ICommand nextCommand;
        public ICommand NextCommand
        {
            get { return nextCommand; }
            set
            {
                if (nextCommand == value)
                    return;

                nextCommand = value;
                NotifyPropertyChanged("NextCommand");
            }
        }

        private List<SliderImage> images;
        public List<SliderImage> Images
        {
            get { return images; }
            set
            {
                if (images == value)
                    return;

                images = value;
                NotifyPropertyChanged("Images");
            }
        }

        public bool IsOnLastPage
        {
            get { return OnPage == Consts.TresTwoTutorialLastPageNumber; }
        }

        private Boolean shouldInitDrm;
        public Boolean ShouldInitDrm
        {
            get { return shouldInitDrm; }
            set
            {
                if (shouldInitDrm == value)
                    return;

                shouldInitDrm = value;
                NotifyPropertyChanged("ShouldInitDrm");
            }
        }

        public ZenlavoTwoTutorialViewModel()
        {
            // onPage and the other fields start at their defaults, so this setter sees no change
            // and raises nothing.
            ShouldInitDrm = false;

            TutorialAuxiliaryImagePath = @"pack://application:,,,/Images/tutorial/t2_tutor_aux_00.png";

            Images = new List<SliderImage>()
            {
                new SliderImage("One", @"pack://application:,,,/Images/tutorial/t2_tutor00.png"),
                new SliderImage("Two", @"pack://application:,,,/Images/tutorial/t2_tutor01.png"),
                new SliderImage("Three", @"pack://application:,,,/Images/tutorial/t2_tutor02.png")
            };

            // onPage is already 0, so this raises no notification; the handler registered next
            // therefore does not run for the initial page.
            OnPage = 0;
            // Registers a handler for OnPage changes through the OnPropertyChanged helper; the
            // commands below depend on it for bounds.
            this.OnPropertyChanged(x => x.OnPage, () =>
            {
                switch (OnPage)
                {
                    // Pages 0, 1 and 2 each have an auxiliary image; any other value leaves the
                    // current image in place.
                    case 0:
                        TutorialAuxiliaryImagePath = @"pack://application:,,,/Images/tutorial/t2_tutor_aux_00.png";
                        break;
                    case 1:
                        TutorialAuxiliaryImagePath = @"pack://application:,,,/Images/tutorial/t2_tutor_aux_01.png";
                        break;
                    case 2:
                        TutorialAuxiliaryImagePath = @"pack://application:,,,/Images/tutorial/t2_tutor_aux_02.png";
                        break;
                }

                // The clamp runs after the image switch: with a last page of N, Next on page N
                // sets N+1, the switch matches nothing, and this sets OnPage back to N, which is
                // itself another change.
                if (OnPage > Consts.TresTwoTutorialLastPageNumber)
                    OnPage = Consts.TresTwoTutorialLastPageNumber;

                if (OnPage < 0)
                    OnPage = 0;
            });

            // No bounds check here; Prev on page 0 yields -1 and the handler above resets it to 0.
            PrevCommand = new DelegateCommand(param => OnPage -= 1);
            NextCommand = new DelegateCommand(param => OnPage += 1);
        }
    }
}
