using System;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// An e-mail address entered to be invited.
    /// </summary>
    public class NewMemberViewModel : ViewModelBase
    {
        private string email;
        public string Email
        {
            get { return this.email; }
            set { if (!string.Equals(this.email, value, StringComparison.Ordinal)) { this.email = value; NotifyPropertyChanged("Email"); } }
        }


        public NewMemberViewModel(string email)
        {
            Email = email;
        }
    }
}
