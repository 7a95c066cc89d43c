using DotNetApiInterface;
using CoreManagedWrapper;
using System.Reflection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using FileType = DotNetApiInterface.Enums.FileType;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities.Timed;
using WinGuiV4.ZenlavoModel;
using Xunit;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The cloud browser's rules that load without WPF: the order of a directory's children, the identity of the
    /// browsed items (the tree of the cloud browser finds an item again by it), the aggregation of scroll events and what a copy asks of the core.
    /// </summary>
    public class CloudBrowserTests
    {
        private static DirectoryChildData child(FileType type, string name)
        {
            return new DirectoryChildData(new HoodedDirectoryChildrenData(type, name), "docs/" + name);
        }

        [Fact]
        public void DirectoryChildrenListFoldersFirstThenNamesWhateverTheirCaseAndMissingOnesLast()
        {
            var children = new List<DirectoryChildData>
            {
                child(FileType.File, "b.txt"), null, child(FileType.Directory, "Zeta"),
                child(FileType.File, "A.txt"), child(FileType.Directory, "alpha"),
            };

            children.Sort(new DirChildComparer());

            Assert.Equal(new[] { "alpha", "Zeta", "A.txt", "b.txt" }, children.Take(4).Select(x => x.OnlyName));
            Assert.Null(children[4]);
        }

        [Fact]
        public void AnItemIsTheSameWhateverItsPathsSeparatorsButAFolderIsNotAFileOfThatPath()
        {
            var file = new CloudModelFileData("docs/a.txt", "a.txt");
            var sameFile = new CloudModelFileData("/docs/a.txt/", "a.txt");
            var folder = new CloudModelDirectoryData("docs/a.txt", "a.txt");

            Assert.Equal("docs/a.txt", sameFile.NameAndRelPath);
            Assert.Equal(file, sameFile);
            Assert.NotEqual<CloudModelItemData>(file, folder);

            var tree = new HashSet<TreeItem<CloudModelItemData>> { new TreeItem<CloudModelItemData>(file), new TreeItem<CloudModelItemData>(folder) };
            Assert.Contains(new TreeItem<CloudModelItemData>(sameFile), tree);
            Assert.Equal(2, tree.Count);
        }

#pragma warning disable CS0618 // the test drives the scheduler's call
        [Fact]
        public void ScrollEventsRaiseOneChangeOnceTheyHaveBeenQuiet()
        {
            var aggregator = new EventAggregator("test", 500);
            int changes = 0;
            aggregator.onChanged += () => changes++;
            bool ran;

            Assert.Equal(-1, aggregator.RunIfNeeded(Time.GetTime(), out ran));
            aggregator.Handle();
            aggregator.Handle();
            int start = Time.GetTime();
            Assert.True(aggregator.RunIfNeeded(start, out ran) > 0);
            Assert.False(ran);

            aggregator.RunIfNeeded(start + 600, out ran);
            aggregator.RunIfNeeded(start + 1200, out ran);

            Assert.Equal(1, changes);
            Assert.False(ran);
        }
#pragma warning restore CS0618

        // The core's cloud browser: records the arguments of each call.
        private class RecordingBrowser : RealProxy
        {
            public readonly List<object[]> Calls = new List<object[]>();
            public RecordingBrowser() : base(typeof(ICloudBrowser)) { }
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Calls.Add(call.Args);
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void AFilesFirstCopyOrMoveKeepsTheNameAndOverwritesNothingSoAClashComesBackToAsk()
        {
            var user = (UserSpecificObjects)FormatterServices.GetUninitializedObject(typeof(UserSpecificObjects));
            typeof(WinGuiV4.TaskGuard).GetConstructor(Type.EmptyTypes).Invoke(user, null); // its stoppable provider, without a signed-in user
            var operations = new CloudBrowserOperations(null, user);
            var browser = new RecordingBrowser();
            typeof(CloudBrowserOperations).GetField("cloudBrowser", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(operations, browser.GetTransparentProxy());

            operations.CopyFile("docs", "backup", "a.txt", false);
            operations.MoveFile("docs", "backup", "a.txt", false);

            Assert.All(browser.Calls, args => Assert.Equal(new object[] { System.IO.Path.Combine("docs", "a.txt"), "backup", "a.txt", false }, args.Skip(1)));
            Assert.Equal(2, browser.Calls.Count);
        }

        [Fact]
        public void APathOutsideEveryTresorGivesTheInvalidTresorId()
        {
            MethodInfo lookup = typeof(WZenlavoApiFactory).Assembly.GetType("CoreManagedWrapper.LockedTresorHandler", true)
                .GetMethod("GetTresorIDFromLocalPath", BindingFlags.Static | BindingFlags.Public);
            var args = new object[] { IntPtr.Zero, @"C:\Users\someone\Desktop\notes.txt", null, null };

            lookup.Invoke(null, args);

            Assert.True(Assert.IsAssignableFrom<IRuntimeId>(args[2]).IsInvalid);
        }
    }
}
