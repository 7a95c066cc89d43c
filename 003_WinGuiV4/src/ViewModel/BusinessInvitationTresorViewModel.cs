/*
 * Presents a business invitation with its inviter and domain names, and opens it through the host
 * window view model. Each setter raises a change notification only when the value actually
 * changes.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Input;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    public class BusinessInvitationTresorViewModel : CommonTresorViewModel
    {
        public override TresorVmType getTresorVmType()
        {
            return TresorVmType.BusinessInvitation;
        }

        private string _inviterName;
        public string InviterName
        {
            get
            {
                return _inviterName;
            }
            set
            {
                // The comparison is ordinal, so a value that differs only in letter case still
                // raises a notification, while an identical value raises none.
                if (string.Equals(_inviterName, value, StringComparison.Ordinal))
                    return;
                _inviterName = value;
                NotifyPropertyChanged("InviterName");
            }
        }


        private string _domainName;
        public string DomainName
        {
            get
            {
                return _domainName;
            }
            set
            {
                if (string.Equals(_domainName, value, StringComparison.Ordinal))
                    return;
                _domainName = value;
                NotifyPropertyChanged("DomainName");
            }
        }

        private ICommand _openCommand;
        public ICommand OpenCommand
        {
            get
            {
                return _openCommand;
            }
            set
            {
                if (_openCommand == value)
                    return;
                _openCommand = value;
                NotifyPropertyChanged("OpenCommand");
            }
        }

        public BusinessInvitationTresorViewModel(string name, string inviterName, string domainName, MainWindowViewModel host, DotNetApiInterface.IRuntimeId id)
            : base(name, host, id)
        {
            InviterName = inviterName;
            // A null domain is stored as an empty string, so the new view model starts with text
            // rather than null.
            DomainName = domainName ?? "";
            // The lambda reads Host when the command runs, not when it is built, and passes this
            // view model as the parameter.
            OpenCommand = new DelegateCommand(param => { Host.OpenBusinessInvitationCommand.Execute(this); });
        }

        /// <summary>
        /// Only clears the Host reference.
        /// </summary>
        public override void Dispose()
        {
            Host = null;
        }
    }
}
