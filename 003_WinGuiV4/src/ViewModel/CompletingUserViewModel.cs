using System;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A contact offered while an e-mail address is typed.
    /// </summary>
    public class CompletingUserViewModel : ViewModelBase
    {
        private string firstName;
        public string FirstName
        {
            get { return this.firstName; }
            set { if (!string.Equals(this.firstName, value, StringComparison.Ordinal)) { this.firstName = value; NotifyPropertyChanged("FirstName"); } }
        }

        private string lastName;
        public string LastName
        {
            get { return this.lastName; }
            set { if (!string.Equals(this.lastName, value, StringComparison.Ordinal)) { this.lastName = value; NotifyPropertyChanged("LastName"); } }
        }

        private string email;
        public string Email
        {
            get { return this.email; }
            set { if (!string.Equals(this.email, value, StringComparison.Ordinal)) { this.email = value; NotifyPropertyChanged("Email"); } }
        }


        /// <summary>The name shown beside the e-mail.</summary>
        public string FullName { get { return ((FirstName ?? "") + " " + (LastName ?? "")).Trim(); } }

        public CompletingUserViewModel(string firstName, string lastName, string email)
        {
            FirstName = firstName;
            LastName = lastName;
            Email = email;
        }

        public override string ToString()
        {
            return Email;
        }
    }
}
