using System.IO;
using DotNetApiInterface.Enums;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using Xunit;
using Resources = WinGuiV4.Properties.Resources;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The rules of the tresor dialogs (003) that run without WPF: the folder and name rules of the create-tresor
    /// dialog, who may rename a shared tresor for all, and the selective sync tree and choices.
    /// </summary>
    public class NewTresorTests
    {
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "Projects");

        [Fact]
        public void ATresorIsMadeOfAChosenFolderAndNamedAfterItUnlessTheFolderIsATresorAlready()
        {
            string askedPath = null, askedName = null;
            var state = FolderTresorStates.Correct;
            var vm = new NewNewTresorViewModel(false, false, false, (path, name) => { askedPath = path; askedName = name; return state; },
                Path.GetTempPath(), true, true);
            Assert.True(vm.IsBrowsable);
            Assert.False(vm.IsTresorCreationEnabled);

            vm.FolderPath = Folder;
            Assert.Equal(Folder, askedPath);
            Assert.Equal("Projects", askedName);
            Assert.Equal("Projects", vm.TresorName);
            Assert.Null(vm.FolderErrorText);
            Assert.True(vm.IsTresorCreationEnabled);

            state = FolderTresorStates.ExistingTresor;
            vm.FolderPath = Folder + "2";
            Assert.Equal(Resources.NewTresor_AlreadyTresor, vm.FolderErrorText);
            Assert.False(vm.IsTresorCreationEnabled);
        }

        [Fact]
        public void AFolderInsideOrAboveATresorOrNotAbsoluteIsRefusedWithItsMessage()
        {
            Assert.Equal(Resources.NewTresor_ChildOfTresor, NewNewTresorViewModel.GetFolderErrorText(Folder, (p, n) => FolderTresorStates.ParentIsTresor));
            Assert.Equal(Resources.NewTresor_ParentOfTresor, NewNewTresorViewModel.GetFolderErrorText(Folder, (p, n) => FolderTresorStates.ChildIsTresor));
            Assert.Equal(Resources.NewTresor_TryingToMountZenlavoDriveFolders, NewNewTresorViewModel.GetFolderErrorText(Folder, (p, n) => FolderTresorStates.ZenlavoDrivePath));
            Assert.Equal(Resources.NewTresor_IllegalPathError, NewNewTresorViewModel.GetFolderErrorText(Path.Combine("relative", "folder"), (p, n) => FolderTresorStates.Correct));
            Assert.Equal(Resources.NewTresor_PathIsInvalid, NewNewTresorViewModel.GetFolderErrorText(" ", (p, n) => FolderTresorStates.Correct));
        }

        [Fact]
        public void ATresorThatIsNotSyncedNeedsANameThatCanNameAFolder()
        {
            var vm = new NewNewTresorViewModel(false, false, false, (p, n) => FolderTresorStates.Correct, Path.GetTempPath(), false, true);
            Assert.True(vm.IsTresorNameModify);
            Assert.False(vm.IsModeChangeAvailable);

            vm.TresorName = "";
            Assert.Null(vm.TresorNameErrorText);
            Assert.False(vm.IsTresorCreationEnabled);

            vm.TresorName = "a/b";
            Assert.Equal(Resources.NewTresor_PathcontainsInvalidChars, vm.TresorNameErrorText);
            Assert.False(vm.IsTresorCreationEnabled);

            vm.TresorName = "Projects";
            Assert.True(vm.IsTresorCreationEnabled);
        }

        [Fact]
        public void OnlyAManagerOrTheOwnerMayRenameASharedTresorForAll()
        {
            Assert.True(new RenameTresorViewModel("T", TresorPermissionType.Manager, true).CanRenameForAll);
            Assert.True(new RenameTresorViewModel("T", TresorPermissionType.Owner, true).CanRenameForAll);
            Assert.False(new RenameTresorViewModel("T", TresorPermissionType.Writer, true).CanRenameForAll);
            Assert.False(new RenameTresorViewModel("T", TresorPermissionType.Owner, false).CanRenameForAll);
        }

        [Fact]
        public void AFolderOfTheSelectiveSyncTreeFollowsItsSubfoldersAndTheyFollowIt()
        {
            var root = new SelectiveSyncItemViewModel("Docs", "Docs", null, true);
            var a = new SelectiveSyncItemViewModel("A", Path.Combine("Docs", "A"), root, true);
            var b = new SelectiveSyncItemViewModel("B", Path.Combine("Docs", "B"), root, true);
            root.Children.Add(a);
            root.Children.Add(b);

            a.IsChecked = false;
            Assert.Null(root.IsChecked);
            b.IsChecked = false;
            Assert.False(root.IsChecked);

            root.IsChecked = true;
            Assert.True(a.IsChecked);
            Assert.True(b.IsChecked);
        }

        [Fact]
        public void SelectiveSyncWithNoFolderCheckedIsNothingAndSyncAllChecksEveryFolder()
        {
            var vm = new SelectiveSyncViewModel("T", false, null, p => FolderTresorStates.Correct);
            vm.Items.Add(new SelectiveSyncItemViewModel("A", "A", null, false));
            vm.UpdateSelectiveSyncMode(SelectiveSyncMode.SelectiveSync);
            Assert.True(vm.NothingSelected());

            vm.UpdateSelectiveSyncMode(SelectiveSyncMode.SyncAll);
            Assert.False(vm.SelectiveSyncSelected);
            Assert.True(vm.Items[0].IsChecked);
            Assert.False(vm.NothingSelected());
        }

        [Fact]
        public void ATresorThatIsNotSyncedYetNeedsAUsableFolderForSelectiveSync()
        {
            Assert.Equal(Resources.NewTresor_PathIsInvalid, SelectiveSyncViewModel.GetFolderPathErrorText("", p => FolderTresorStates.Correct));
            Assert.Equal(Resources.NewTresor_PathIsNetworkPath, SelectiveSyncViewModel.GetFolderPathErrorText(@"\\server\share", p => FolderTresorStates.NetworkPath));
            Assert.Null(SelectiveSyncViewModel.GetFolderPathErrorText(Folder, p => FolderTresorStates.Correct));
        }
    }
}
