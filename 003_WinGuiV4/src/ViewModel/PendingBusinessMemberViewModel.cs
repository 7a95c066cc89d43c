using System;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A pending invitation to the user's business.
    /// </summary>
    public class PendingBusinessMemberViewModel : PendingMemberViewModelBase
    {
        public PendingBusinessMemberViewModel(string firstName, string lastName, string email, PendingViewModel host)
            : base(firstName, lastName, email, host)
        {
        }

        public PendingBusinessMemberViewModel(string email, PendingViewModel host)
            : base(null, null, email, host)
        {
        }
    }
}
