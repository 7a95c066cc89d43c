using System.Linq;
using DotNetApiInterface;
using WinGuiV4.GuiModel;
using WinGuiV4.ViewModel;
using Xunit;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The search of the main window's tresor list (issue 20): the text narrows the entries by name, marks a tresor's match,
    /// a leading '!' inverts it, and an empty text shows every entry again.
    /// </summary>
    public class TresorListIssueTests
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
