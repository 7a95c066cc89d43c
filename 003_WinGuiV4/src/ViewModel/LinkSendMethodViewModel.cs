using System;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// One way of sending a link by e-mail (mail program, web mail, copy): its button text and what it does.
    /// </summary>
    public class LinkSendMethodViewModel : ViewModelBase
    {
        private readonly Action action;

        private MailProviders provider;
        public MailProviders Provider
        {
            get { return this.provider; }
            set { if (!ReferenceEquals(this.provider, value)) { this.provider = value; NotifyPropertyChanged("Provider"); } }
        }

        private string name;
        public string Name
        {
            get { return this.name; }
            set { if (!string.Equals(this.name, value, StringComparison.Ordinal)) { this.name = value; NotifyPropertyChanged("Name"); } }
        }


        public LinkSendMethodViewModel(MailProviders provider, string name, Action action)
        {
            Provider = provider;
            Name = name;
            this.action = action;
        }

        public void ExecuteAction()
        {
            action?.Invoke();
        }
    }
}
