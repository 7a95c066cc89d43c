using System;
using DotNetApiInterface;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A pending invitation to a tresor, shown in the tresor list (accept, decline, more info).
    /// </summary>
    public class InvitationTresorViewModel : CommonTresorViewModel
    {
        public InvitationTresorViewModel(string name, TresorsViewModel host, IRuntimeId id)
            : base(name, host, id)
        {
            IconType = TresorIconTypes.Invitation;
        }

        private bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (Equals(isBusy, value))
                    return;
                isBusy = value;
                NotifyPropertyChanged("IsBusy");
            }
        }

        private bool isExpired;
        public bool IsExpired
        {
            get { return isExpired; }
            set
            {
                if (Equals(isExpired, value))
                    return;
                isExpired = value;
                NotifyPropertyChanged("IsExpired");
            }
        }

        private bool isRevoked;
        public bool IsRevoked
        {
            get { return isRevoked; }
            set
            {
                if (Equals(isRevoked, value))
                    return;
                isRevoked = value;
                NotifyPropertyChanged("IsRevoked");
            }
        }

        private string inviterName;
        public string InviterName
        {
            get { return inviterName; }
            set
            {
                if (Equals(inviterName, value))
                    return;
                inviterName = value;
                NotifyPropertyChanged("InviterName");
            }
        }

        private string inviterEmail;
        public string InviterEmail
        {
            get { return inviterEmail; }
            set
            {
                if (Equals(inviterEmail, value))
                    return;
                inviterEmail = value;
                NotifyPropertyChanged("InviterEmail");
            }
        }

        public override TresorVmType getTresorVmType()
        {
            return TresorVmType.Invitation;
        }
    }
}
