using System;
using DotNetApiInterface;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// A tresor of the current format, over the core's ITresorTransactions: what OldTresorModel does over them,
    /// and what the old format could not do (mount state, pinning, links, members, renaming...).
    /// </summary>
    public class NewTresorModel : OldTresorModel
    {
        public NewTresorModel(ITresorTransactions tresor, UserSpecificObjects currentUser, IRuntimeId id)
            : base(tresor, currentUser, id)
        {
        }

        internal override bool IsNewTresor
        {
            get { return true; }
        }
    }
}
