using DotNetApiInterface;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// What the share dialog and the encrypted links ask of the user: a reader plan, and the transfer of a tresor's ownership.
    /// </summary>
    public partial class UserSpecificObjects
    {
        /// <summary>The user's plan is a reader plan (the subscription names it): a reader neither shares nor creates links.</summary>
        public bool IsReader
        {
            get { return (Global?.CloudInfo?.SubscriptionInfo ?? "").ToLowerInvariant().Contains("reader"); }
        }

        /// <summary>Hands the tresor's ownership to the member with this e-mail.</summary>
        public IGarrimexError ExecuteChangeOwner(TresorModel tresor, string email)
        {
            return guardedCall(() => tresor.ChangeOwner(GlobalCanRunProvider, email).GetAwaiter().GetResult());
        }
    }
}
