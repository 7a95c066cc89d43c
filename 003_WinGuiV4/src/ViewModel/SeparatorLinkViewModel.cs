/*
 * Separator in a link list that holds a header text and a collapsible flag. Each setter compares
 * the new value with the stored one and raises a change notification only when they differ.
 */
using System;

namespace WinGuiV4.ViewModel
{
    public partial class SeparatorLinkViewModel : ViewModelBase, ILinkViewModel
    {
        public string Header
        {
            // The comparison is ordinal, so a header that differs only in letter case counts as
            // new and is announced.
            set { if ((string.Equals(this.header, value, StringComparison.Ordinal)) == false) { this.header = value; NotifyPropertyChanged("Header"); } }
            get { return this.header; }
        }

        public bool IsCollapsable
        {
            get { return this.isCollapsable; }
            set
            {
                if (this.isCollapsable != value)
                {
                    this.isCollapsable = value;
                    NotifyPropertyChanged("IsCollapsable");
                }
            }
        }

        string header;
        bool isCollapsable;

        public SeparatorLinkViewModel(string header, bool isCollapsable)
        {
            Header = header;
            IsCollapsable = isCollapsable;
        }
    }
}
