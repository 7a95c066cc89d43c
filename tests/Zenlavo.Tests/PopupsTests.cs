using System;
using System.IO;
using System.Linq;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using Xunit;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The popups (003) where they run without WPF: the Mastering Zenlavo game's steps and the DRM remover's task
    /// that the separate ZenlavoDrmRemover.exe reads. (The NPS survey's model needs a UserSpecificObjects, which needs
    /// a signed-in user; under the stand-in core, whose cloud can't be reached, nobody signs in. OutlookHelpers' checks log through App, a WPF type.)
    /// </summary>
    public class PopupsTests
    {
        private class Step : GamificationStep
        {
            public Step(GamificationEvent ev, bool done) { Event = ev; Done = done; }
        }

        private class Campaign : Gamification
        {
            public Campaign(ulong bonus, params GamificationStep[] steps) { BonusSize = bonus; Steps = steps; }
        }

        private class Info : CloudInfo
        {
            public Info(params Gamification[] campaigns) { GamificationCampaigns = campaigns; }
        }

        [Fact]
        public void TheGameShowsTheFirstCampaignsStepsInOrderAndCountsTheDoneOnes()
        {
            CloudInfo info = new Info(
                new Campaign(1024,
                    new Step(GamificationEvent.TresorCreated, true),
                    new Step(GamificationEvent.FileUploaded, false),
                    new Step(GamificationEvent.MobileAppInstalled, true),
                    new Step(GamificationEvent.MyAccountVisited, false)),
                new Campaign(1, new Step(GamificationEvent.UserAssigned, true)));
            var game = new MasteringZenlavoGameViewModel(() => info);

            Assert.Equal(4, game.Items.Count);
            Assert.Equal(2, game.DoneCount);
            Assert.Equal(1024UL, game.BonusSize);
            Assert.Equal(new[] { 1, 2, 3, 4 }, game.Items.Select(i => i.ItemNumber));
            Assert.Equal("CreateFolder", game.Items[0].Name);
            Assert.Equal(GamificationEvent.GamificationEvent_MobileInstalled, game.Items[2].Event);
            Assert.All(game.Items, i => Assert.Equal("25%", i.PercentOfTotal));

            info = null;
            game.RefreshCommand.Execute(null);
            Assert.Empty(game.Items);
            Assert.Equal(0, game.DoneCount);
        }

        [Fact]
        public void TheDrmRemoverGetsItsTaskFileAndAMissingRemoverIsAnError()
        {
            string task = ContextEnvironment.DefaultZenlavoDirectory + "removeDrm.tsk";
            File.Delete(task);

            var e = Assert.Throws<Exception>(() => ZenlavoDrmRemoval.RunDrmRemoverForFile("Tresor", @"C:\t\a.docx", @"C:\out"));
            Assert.Equal("DRM remover is not found!", e.Message);

            bool read;
            var removal = CommonUtils.Deserialize<ZenlavoDrmRemoval.RemoveDrmFromTresor>(task, out read);
            Assert.True(read);
            Assert.Equal("Tresor", removal.TresorName);
            Assert.Equal(@"C:\t\a.docx", removal.SourceFolder);
            Assert.Equal(@"C:\out", removal.InitialTargetFolder);
            Assert.True(removal.IsFileOnly);
            Assert.Empty(removal.MountedTresorPaths);
            File.Delete(task);
        }
    }
}
