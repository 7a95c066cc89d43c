using System;
using System.Collections.Generic;
using System.Linq;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.ViewModel;
using Xunit;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The rules of the main window's tresor list that load without WPF: which core states the list shows and how,
    /// the order of the list and the sync totals over the tresors.
    /// </summary>
    public class TresorListTests
    {
        private class RtId : IRuntimeId
        {
            public RtId(ulong id) { this.id = id; }
            private readonly ulong id;
            public ulong Id => id;
            public bool IsInvalid => false;
            public int CompareTo(object obj) => id.CompareTo(((IRuntimeId)obj).Id);
        }

        [Fact]
        public void TheListShowsInvitationsFiredOrDeletedAndLoadedTresorsButNotRemovedOnes()
        {
            Assert.Equal(TresorVmType.Invitation, TresorsModel.ListKindOf(TresorState.Invited));
            Assert.Equal(TresorVmType.Invitation, TresorsModel.ListKindOf(TresorState.InvitationRevoked));
            Assert.Equal(TresorVmType.FiredOrDeleted, TresorsModel.ListKindOf(TresorState.KickedOut));
            Assert.Equal(TresorVmType.FiredOrDeleted, TresorsModel.ListKindOf(TresorState.Deleted));
            Assert.Equal(TresorVmType.Normal, TresorsModel.ListKindOf(TresorState.Loaded));
            Assert.Equal(TresorVmType.Normal, TresorsModel.ListKindOf(TresorState.Broken));
            Assert.Null(TresorsModel.ListKindOf(TresorState.Removed));
            Assert.Null(TresorsModel.ListKindOf(TresorState.NotCreated));
        }

        [Fact]
        public void ReSortPutsInvitationsThenPinnedThenTheOtherTresorsEachByNameAndKeepsTheSelection()
        {
            var list = new TresorsViewModel(null);
            var beta = new TresorViewModel("beta", list, new RtId(1), false, true, true);
            var alpha = new TresorViewModel("Alpha", list, new RtId(2), false, true, true);
            var pinned = new TresorViewModel("zeta", list, new RtId(3), true, true, true) { IsPinned = true };
            var invitation = new InvitationTresorViewModel("omega", list, new RtId(4));
            foreach (var t in new CommonTresorViewModel[] { beta, alpha, pinned, invitation })
                list.TresorList.Add(t);
            list.SelectedTresor = alpha;

            list.ReSort();

            Assert.Equal(new[] { "omega", "zeta", "Alpha", "beta" }, list.TresorList.Select(t => t.Name).ToArray());
            Assert.Same(alpha, list.SelectedTresor);
            Assert.Same(pinned, list.GetTresorById(new RtId(3)));
            Assert.Null(list.GetTresorById(new RtId(9)));
        }

        // The mapping of the core's sync states (TresorSyncInfo.SetSyncState) is not tested here: its default branch logs through
        // App.Current, and Mono cannot compile a method that names App (an Application of PresentationFramework, absent under Mono).

        [Fact]
        public void TheSyncTotalsHoldEachTresorsLatestStateAndDropARemovedTresor()
        {
            var totals = new OverallSyncInfoViewModel();
            totals.UpdateSyncBasedOnTresor(new RtId(1), 2, 3, 4, false, new List<SyncingFile> { new SyncingFile("a/b.txt", 0.5) });
            totals.UpdateSyncBasedOnTresor(new RtId(2), 1, 0, 0, true, null);
            totals.UpdateSyncBasedOnTresor(new RtId(1), 1, 1, 0, false, null);

            Assert.Equal(3, totals.SyncingFileCount);
            Assert.Equal(0, totals.IndexingAndResolvingCount);
            Assert.True(totals.AnyTresorBeforeSync);
            Assert.Empty(totals.NetworkSyncingFileList);

            totals.RemoveSyncBasedOnTresor(new RtId(2));
            Assert.Equal(2, totals.SyncingFileCount);
            Assert.False(totals.AnyTresorBeforeSync);
        }

        [Fact]
        public void TheSearchTextNarrowsTheEntriesByNameMarksTheMatchAndAnExclamationMarkInvertsIt()
        {
            var list = new TresorsViewModel(null);
            var alpha = new TresorViewModel("Alpha", list, new RtId(1), false, true, true);
            var beta = new TresorViewModel("beta", list, new RtId(2), false, true, true);
            var invitation = new InvitationTresorViewModel("Palace", list, new RtId(3));
            var result = new FileSearchResultViewModel("notes.txt", list, new RtId(2), "beta", "/beta/notes.txt");
            foreach (var t in new CommonTresorViewModel[] { alpha, beta, invitation, result })
                list.TresorList.Add(t);

            TresorsModel.NarrowByName(list.TresorList, "AL", false);
            Assert.Equal(new[] { "Alpha", "Palace", "notes.txt" }, list.TresorList.Where(t => !t.FilteredOut).Select(t => t.Name).ToArray());
            Assert.Equal(new[] { "Al" }, alpha.Highlights);
            Assert.Empty(beta.Highlights);

            TresorsModel.NarrowByName(list.TresorList, "al", true);
            Assert.Equal(new[] { "beta", "notes.txt" }, list.TresorList.Where(t => !t.FilteredOut).Select(t => t.Name).ToArray());
            Assert.Empty(alpha.Highlights);

            TresorsModel.NarrowByName(list.TresorList, "", false);
            Assert.DoesNotContain(list.TresorList, t => t.FilteredOut);
        }
    }
}
