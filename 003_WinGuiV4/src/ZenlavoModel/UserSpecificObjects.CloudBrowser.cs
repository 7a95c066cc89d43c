using System;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ZenlavoModel
{
    public partial class UserSpecificObjects
    {
        private MoveCopyStore moveCopyStore;

        /// <summary>
        /// The items cut or copied in a cloud browser, waiting to be pasted
        /// </summary>
        public IMoveCopyStore MoveCopyStore
        {
            get { return moveCopyStore ?? (moveCopyStore = new MoveCopyStore(this)); }
        }

        /// <summary>
        /// True if the signed-in user has an address of Zenlavo's own domain
        /// </summary>
        public bool IsZenlavoZenlavoUser
        {
            get
            {
                var email = UserHandler?.GetEmail();
                return email != null && email.EndsWith("@zenlavo.com", StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
