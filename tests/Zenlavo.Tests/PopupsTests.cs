using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.ZenlavoModel;
using Xunit;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The popups (003, issue 14) where they run without WPF: the NPS survey's answer to the core, the Mastering Zenlavo
    /// game's steps, and the DRM remover's task that the separate ZenlavoDrmRemover.exe reads.
    /// </summary>
    public class PopupsTests
    {
        private class InlineDispatcher : IEventDispatcher
        {
            public void Invoke(Delegate toInvoke, params object[] args) { toInvoke.DynamicInvoke(args); }
            public void Invoke(Delegate toInvoke) { toInvoke.DynamicInvoke(); }
            public void BeginInvoke(Delegate toInvoke, DispatcherPriority priority = DispatcherPriority.Normal) { toInvoke.DynamicInvoke(); }
        }

        [Fact(Skip = "GlobalObjects() throws under the stand-in core (its auth handler list reads with Items null), so no UserSpecificObjects can be made here yet")]
        public void LaterOnTheSurveyCancelsItInTheCoreAndClosesTheDialog()
        {
            var global = new GlobalObjects();
            var user = new UserSpecificObjects(global);
            var nps = new NpsModel(user);
            nps.NpsVM.Dispatcher = new InlineDispatcher();
            var closed = new ManualResetEventSlim();
            ModalDialogResult? result = null;
            nps.NpsVM.Close = r => { result = r; closed.Set(); };

            nps.NpsVM.LaterCommand.Execute(null);

            Assert.True(closed.Wait(TimeSpan.FromSeconds(20)));
            Assert.Equal(ModalDialogResult.Exit, result);
            Assert.False(nps.NpsVM.ClosingWindow);
            Assert.False(nps.NpsVM.SendingResponse);
        }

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
