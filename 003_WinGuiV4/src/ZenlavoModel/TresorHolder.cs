using System;
using System.Collections.Generic;
using System.Linq;
using DotNetApiInterface;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The tresor models of the signed-in user by tresor id (UserSpecificObjects.TresorHolder). The tresor list fills TresorDict as it loads the tresors.
    /// </summary>
    public class TresorHolder : IDisposable
    {
        private readonly UserSpecificObjects currentUser;

        public Dictionary<IRuntimeId, TresorModel> TresorDict { get; private set; }

        public TresorHolder(UserSpecificObjects currentUser)
        {
            this.currentUser = currentUser;
            TresorDict = new Dictionary<IRuntimeId, TresorModel>();
        }

        /// <summary>A tresor model for a single use (the caller disposes it), also for tresors not in the list (the encrypted links' tresor).</summary>
        public TresorModel CreateTemporaryTresorModel(IRuntimeId tresorId)
        {
            ITresorTransactions tresor = null;
            var error = currentUser.TresorHandler.ReadLockAction(th => th.GetTresor(tresorId, out tresor));
            if (error != null && error.IsError)
                throw error;
            return new NewTresorModel(tresor, currentUser, tresorId);
        }

        public void Dispose()
        {
            foreach (var model in TresorDict.Values.ToArray())
                model.SafeDispose();
            TresorDict.Clear();
        }
    }
}
