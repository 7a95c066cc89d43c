/*
 * Separator in a member list that holds only a header. Its setter announces a change only when the
 * new text differs by ordinal comparison.
 */
using System;

namespace WinGuiV4.ViewModel
{
    public class SeparatorMemberViewModel : MemberBaseViewModel
    {
        public string Header
        {
            set { if ((string.Equals(this.header, value, StringComparison.Ordinal)) == false) { this.header = value; NotifyPropertyChanged("Header"); } }
            get { return this.header; }
        }

        string header;

        public SeparatorMemberViewModel(string header)
        {
            Header = header;
        }
    }
}
