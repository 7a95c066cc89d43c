using System;
using System.Security;
using DotNetApiInterface;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The user's tresors: the core's tresor handler, the tresor models the GUI holds, and the tresor calls made for the user.
    /// </summary>
    public partial class UserSpecificObjects
    {
        private ITresorHandlerTransactions tresorHandler;
        private IDomainHandlerTransactions domainHandler;
        private TresorHolder tresorHolder;

        public ITresorHandlerTransactions TresorHandler
        {
            get { return tresorHandler ?? (tresorHandler = UserHandler.GetTresorHandler()); }
        }

        public IDomainHandlerTransactions DomainHandler
        {
            get { return domainHandler ?? (domainHandler = UserHandler.GetDomainHandler()); }
        }

        /// <summary>The tresor models by tresor id (null while a tresor's model isn't loaded yet).</summary>
        public TresorHolder TresorHolder
        {
            get { return tresorHolder ?? (tresorHolder = new TresorHolder(this)); }
        }

        /// <summary>The tresor a local path lies in, and the path relative to the tresor; an invalid id outside tresors.</summary>
        public IRuntimeId GetTresorIDFromLocalPath(string localPath, out string relPath)
        {
            IRuntimeId tresorId = null;
            string rel = null;
            TresorHandler.ReadLockAction(th => th.GetTresorIDFromLocalPath(localPath, out tresorId, out rel));
            relPath = rel;
            return tresorId;
        }

        /// <summary>Creates a tresor; its id, or null with the error in <paramref name="error"/>.</summary>
        public IRuntimeId ExecuteCreateTresor(string name, bool isRmsEnabled, out IGarrimexError error)
        {
            IRuntimeId tresorId = null;
            error = Guard(() => TresorHandler.CreateTresor(GlobalCanRunProvider, name, null, isRmsEnabled, out tresorId),
                          e => e, e => WinZenlavoError.CreateUnknownError(e.Message)) ?? WinZenlavoError.CreateUnknownError("Not run: the user session is stopping.");
            return error.IsError ? null : tresorId;
        }

        /// <summary>Joins the tresor of an invitation. The core's join takes no password: the argument is passed by the callers and unused.</summary>
        public IGarrimexError ExecuteAcceptInvitation(IRuntimeId tresorId, SecureString password)
        {
            return guardedCall(() => TresorHandler.JoinTresor(GlobalCanRunProvider, tresorId));
        }

        partial void disposeTresors()
        {
            tresorHolder?.Dispose();
            domainHandler.SafeDispose();
            tresorHandler.SafeDispose();
            tresorHolder = null;
            domainHandler = null;
            tresorHandler = null;
        }
    }
}
