using WinGuiV4.GuiModel;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The user's pending items (invitations to tresors, sent invitations, business invitations).
    /// </summary>
    public partial class UserSpecificObjects
    {
        /// <summary>Counts the pending items again (PendingModel.CountPendingItems) and tells PendingCountChanged.</summary>
        public async void UpdatePendingCount()
        {
            var counts = await PendingModel.CountPendingItems(this);
            PendingCountChanged?.Invoke(counts);
        }
    }
}
