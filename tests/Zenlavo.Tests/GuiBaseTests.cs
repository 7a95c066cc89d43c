using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Serialization;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.DataStore;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.Timed;
using WinGuiV4.ZenlavoModel;
using Xunit;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The base of the GUI (003) that loads without WPF: the machine-wide settings store, the path rules,
    /// the error codes, the time-limited shutdown steps, the timed tasks and the user's data in the device profile.
    /// </summary>
    public class GuiBaseTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "gui003-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void MachineSettingsAreKeptAcrossStartsAndADamagedFileFallsBackToTheBackup()
        {
            var path = Path.Combine(dir, "GlobalData.xml");
            bool first;
            var settings = GlobalData.Create(path, out first);
            Assert.True(first);
            Assert.True(settings.AutologinEnabled);

            settings.LastLoggedInEmail = "user@example.test";
            settings.AutologinEnabled = false;
            var next = GlobalData.Create(path, out first);
            Assert.False(first);
            Assert.Equal("user@example.test", next.LastLoggedInEmail);
            Assert.False(next.AutologinEnabled);

            File.WriteAllText(path, "<GlobalData");
            var restored = GlobalData.Create(path, out first);
            Assert.False(first);
            Assert.Equal("user@example.test", restored.LastLoggedInEmail);
        }

        [Fact]
        public void RelativePathsCompareWithoutCaseSlashKindOrEdgeSeparators()
        {
            Assert.True(CommonUtils.RelPathEquals("Docs/Report.TXT", "\\docs\\report.txt\\"));
            Assert.False("docs/report.txt".RelPathEquals("docs/report.txt.bak"));
            Assert.False(CommonUtils.RelPathEquals(null, "docs"));
        }

        [Fact]
        public void AHostDirectoryHoldsItsSubpathsButNotItsNamesakesNorItselfUnlessAsked()
        {
            Assert.True(CommonUtils.IsHostDir(@"C:\Zenlavo\Work", @"C:\Zenlavo\Work\Plans\a.txt"));
            Assert.False(CommonUtils.IsHostDir(@"C:\Zenlavo\Work", @"C:\Zenlavo\Workshop"));
            Assert.False(CommonUtils.IsHostDir(@"C:\Zenlavo\Work\Plans", @"C:\Zenlavo\Work"));
            Assert.False(CommonUtils.IsHostDir(@"C:\Zenlavo\Work", @"C:\Zenlavo\Work\"));
            Assert.True(CommonUtils.IsHostDir(@"C:\Zenlavo\Work", "c:/zenlavo/work", true));
        }

        [Fact]
        public void PathEndsAreFixedForJoiningNamesAndForRelativePaths()
        {
            Assert.Equal(@"C:\Zenlavo\", CommonUtils.FixPath(@"C:\Zenlavo"));
            Assert.Equal(@"C:\Zenlavo\", @"C:\Zenlavo\".FixPath());
            Assert.Equal(@"docs\sub", CommonUtils.BackFixPath("docs/sub/"));
            Assert.Equal("docs/sub", CommonUtils.BackFixPath("docs/sub/", false));
            Assert.Equal("docs/sub", "//docs/sub".FrontFixPath());
        }

        [Fact]
        public void ACopiedTresorLinkIsReadBackAsItsUniqueIdAndPlace()
        {
            string relPath;
            var link = new Uri(CommonUtils.CreateTresorPathLinkPreRelease("id/4711?", "Work", new[] { "Plans 2", "a#b.txt" }));
            Assert.Equal("tresor", link.Host);
            Assert.Equal("id/4711?", CommonUtils.ReadTresorPathLinkPreRelease(link.AbsolutePath, out relPath));
            Assert.Equal("Plans 2/a#b.txt", relPath);
        }

        [Fact]
        public void GuiErrorsCarryTheirCoreCodeAndUnreadableErrorStringsCountAsUnknown()
        {
            var tooBig = WinZenlavoError.CreateComplexError(GarrimexErrorCode.LiveLinkFileTooBig);
            Assert.True(tooBig.IsError);
            Assert.Equal(GarrimexErrorCode.LiveLinkFileTooBig, tooBig.ErrorString.ToGarrimexErrorCode());
            Assert.False(WinZenlavoError.CreateNoError().IsError);
            Assert.Equal(GarrimexErrorCode.UnknownError, "no code here".ToGarrimexErrorCode());
        }

        [Fact]
        public void ATimeLimitedShutdownStepEndsInATimeoutOrPassesItsFailureOn()
        {
            Assert.Throws<TimeoutException>(() => TimeLimitedAction.RunTimeLimitedAction(() => Thread.Sleep(2000), TimeSpan.FromMilliseconds(50)));
            Assert.Throws<InvalidOperationException>(() => TimeLimitedAction.RunTimeLimitedAction(() => { throw new InvalidOperationException(); }, TimeSpan.FromSeconds(5)));
        }

        private class CountingTask : ITimedTask
        {
            public readonly ManualResetEventSlim Ran = new ManualResetEventSlim();
            public event TaskChangedEventHandler RunRequest;
            public string Name { get { return "counting"; } }

            public int RunIfNeeded(int currentTime, out bool ran)
            {
                ran = true;
                Ran.Set();
                return 1000;
            }
        }

        [Fact]
        public void TheSchedulerRunsEachRegisteredTimedTaskOnce()
        {
            using (var scheduler = new TaskScheduler())
            {
                var task = new CountingTask();
                Assert.True(scheduler.TryAddTask(task));
                Assert.False(scheduler.TryAddTask(task));
                Assert.True(task.Ran.Wait(TimeSpan.FromSeconds(5)));
                Assert.True(scheduler.TryRemoveTask(task));
                Assert.False(scheduler.TryRemoveTask(task));
            }
        }

        private class FakeDeviceProfile : IDeviceProfileTransactions, IAdditionalDataFragment
        {
            public readonly Dictionary<string, byte[]> Data = new Dictionary<string, byte[]>();
            public int Saves;

            private class Locked<T> : ILockedObject<T>
            {
                private readonly T item;
                public Locked(T item) { this.item = item; }
                public T GetObject() { return item; }
                public void Dispose() { }
            }

            public IGarrimexError SaveAdditionalData() { Saves++; return WinZenlavoError.CreateNoError(); }
            public ILockedObject<IConstAdditionalDataFragment> GetReadLock() { return new Locked<IConstAdditionalDataFragment>(this); }
            public ILockedObject<IAdditionalDataFragment> GetWriteLock() { return new Locked<IAdditionalDataFragment>(this); }
            public ISharedOwner<IConstDeviceProfile, IDeviceProfile> GetOwnedData() { throw new NotSupportedException(); }
            public void Dispose() { }

            public byte[] GetAdditionalData(string name) { byte[] value; return Data.TryGetValue(name, out value) ? value : null; }
            public void SetAdditionalData(string name, byte[] value) { Data[name] = value; }
            public void DeleteAdditionalData(string name) { Data.Remove(name); }
        }

        [Fact]
        public void UnfinishedTransfersAreKeptOnceInTheDeviceProfileUntilDone()
        {
            var profile = new FakeDeviceProfile();
            var userData = new UserData(profile);
            Func<string, TresorAdHocTask> upload = file => new TresorAdHocTask
            {
                TresorUri = "tresor-1", Operation = OperationType.Upload, TargetFolder = "inbox",
                FileFullPaths = new List<string> { file }, DirFullPaths = new List<string>(), FileRelPaths = new List<string>(), DirRelPaths = new List<string>(),
            };
            Func<List<TresorAdHocTask>> stored = () =>
            {
                using (var stream = new MemoryStream(profile.Data["gui.adhoctasks"]))
                    return (List<TresorAdHocTask>)new XmlSerializer(typeof(List<TresorAdHocTask>)).Deserialize(stream);
            };

            userData.SaveTresorAdhocTask(upload(@"C:\a.txt"));
            userData.SaveTresorAdhocTask(upload(@"C:\a.txt"));
            userData.SaveTresorAdhocTask(upload(@"C:\b.txt"));
            Assert.Equal(2, stored().Count);

            userData.RemoveAdhocTask(upload(@"C:\a.txt"));
            Assert.Equal(@"C:\b.txt", Assert.Single(stored()).FileFullPaths[0]);
            Assert.True(profile.Saves >= 3);
        }
    }
}
