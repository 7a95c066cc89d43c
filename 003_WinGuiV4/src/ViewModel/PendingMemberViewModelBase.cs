using System;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Someone invited who has not joined yet, in the pending list.
    /// </summary>
    public abstract class PendingMemberViewModelBase : ViewModelBase
    {
        public PendingViewModel Host { get; private set; }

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

        private bool isSelected;
        public bool IsSelected
        {
            get { return this.isSelected; }
            set { if (this.isSelected != value) { this.isSelected = value; NotifyPropertyChanged("IsSelected"); } }
        }


        /// <summary>The name shown: first and last name, else the e-mail.</summary>
        public string GuiName
        {
            get
            {
                var name = ((FirstName ?? "") + " " + (LastName ?? "")).Trim();
                return string.IsNullOrEmpty(name) ? Email : name;
            }
        }

        protected PendingMemberViewModelBase(string firstName, string lastName, string email, PendingViewModel host)
        {
            FirstName = firstName;
            LastName = lastName;
            Email = email;
            Host = host;
        }
    }
}
