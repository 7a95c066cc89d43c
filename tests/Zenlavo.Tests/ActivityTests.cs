using System;
using System.Linq;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.ViewModel;
using Xunit;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The rules of the activity wall and the contacts page that load without WPF: what the wall's filters let through,
    /// how the wall orders its lines under period separators, how a group lists the activities the core left unresolved,
    /// when the wall shows that it loads more, and how the contacts sort.
    /// </summary>
    public class ActivityTests
    {
        private class Stamps : AActivityChangestamps
        {
            public Stamps(long file) { FileChangestamp = file; }
        }

        private class FileActivity : AFileActivity
        {
            public FileActivity(string path, ActivityAction action, DateTime time, string email)
            {
                FilePath = path;
                Action = action;
                Timestamp = time;
                ModifierUserEmail = email;
                Category = ActivityCategory.File;
                Changestamps = new Stamps(time.Ticks);
            }
        }

        private class Group : AActivityGroup
        {
            public Group(ActivityCategory category, ActivityAction action, DateTime newest, uint count, params AFileActivity[] activities)
            {
                Category = category;
                Action = action;
                NewestDate = newest;
                Count = count;
                FileActivities = activities;
                NewestEvent = activities.FirstOrDefault();
                NewestChangestamps = new Stamps(newest.Ticks);
            }
        }

        [Fact]
        public void TheWallFiltersByMemberAndKindOfActivity()
        {
            Assert.True(ActivityWallViewModel.PassesFilter(FilterByActivity.AllActivities, null, ActivityCategory.LiveLink, ActivityAction.LiveLinkCreate, "a@x"));
            Assert.True(ActivityWallViewModel.PassesFilter(FilterByActivity.AllActivities, "A@X", ActivityCategory.File, ActivityAction.FileCreate, "a@x"));
            Assert.False(ActivityWallViewModel.PassesFilter(FilterByActivity.AllActivities, "b@x", ActivityCategory.File, ActivityAction.FileCreate, "a@x"));
            Assert.True(ActivityWallViewModel.PassesFilter(FilterByActivity.AllFileActivities, null, ActivityCategory.File, ActivityAction.FileMove, "a@x"));
            Assert.False(ActivityWallViewModel.PassesFilter(FilterByActivity.AllFileActivities, null, ActivityCategory.Permission, ActivityAction.PermissionJoin, "a@x"));
            Assert.True(ActivityWallViewModel.PassesFilter(FilterByActivity.FileDeleted, null, ActivityCategory.File, ActivityAction.FileDelete, "a@x"));
            Assert.False(ActivityWallViewModel.PassesFilter(FilterByActivity.FileDeleted, null, ActivityCategory.File, ActivityAction.FileUpdate, "a@x"));
            Assert.True(ActivityWallViewModel.PassesFilter(FilterByActivity.MemberLeft, null, ActivityCategory.Permission, ActivityAction.PermissionLeave, "a@x"));
            Assert.False(ActivityWallViewModel.PassesFilter(FilterByActivity.MemberJoined, null, ActivityCategory.Permission, ActivityAction.PermissionLeave, "a@x"));
        }

        [Fact]
        public void TheWallListsNewestFirstWithALinePerPeriod()
        {
            var today = new DateTime(2026, 12, 10);
            var wall = new ActivityWallViewModel();
            wall.ExtendActivityListWithMoreHistory(new Group(ActivityCategory.File, ActivityAction.FileCreate, today.AddYears(-3), 2,
                new FileActivity("d.txt", ActivityAction.FileCreate, today.AddYears(-3), "b@x")), new Stamps(1));
            wall.ExtendActivityListWithMoreHistory(new FileActivity("a.txt", ActivityAction.FileUpdate, today.AddHours(9), "a@x"), new Stamps(3));
            wall.ExtendActivityListWithMoreHistory(new FileActivity("b.txt", ActivityAction.FileDelete, today.AddHours(10), "b@x"), new Stamps(4));
            wall.ExtendActivityListWithMoreHistory(new FileActivity("c.txt", ActivityAction.FileUpdate, today.AddDays(-1), "a@x"), new Stamps(2));

            var lines = ActivityWallViewModel.BuildWall(wall.ActivityGroups.Where(x => !(x is SeparatorActivityViewModel)), FilterByActivity.AllActivities, null,
                today, name => new SeparatorActivityViewModel(name, null));
            Assert.Equal(new[] { "Today", "b.txt", "a.txt", "Yesterday", "c.txt", "Older", null },
                lines.Select(x => x is SeparatorActivityViewModel ? x.ModifierUserEmail : (x as DetailedFileActivityViewModel)?.FileRelPath));

            lines = ActivityWallViewModel.BuildWall(lines.Where(x => !(x is SeparatorActivityViewModel)), FilterByActivity.FileEdited, "a@x",
                today, name => new SeparatorActivityViewModel(name, null));
            Assert.Equal(new[] { "Today", "a.txt", "Yesterday", "c.txt" },
                lines.Select(x => x is SeparatorActivityViewModel ? x.ModifierUserEmail : (x as DetailedFileActivityViewModel).FileRelPath));

            wall.DeleteOneItem(new Stamps(4));
            Assert.DoesNotContain(wall.ActivityGroups, x => (x as DetailedFileActivityViewModel)?.FileRelPath == "b.txt");
        }

        [Fact]
        public void AGroupListsWhatTheCoreLeftUnresolvedOnOneLine()
        {
            var wall = new ActivityWallViewModel();
            var time = DateTime.Now;
            var group = new Group(ActivityCategory.File, ActivityAction.FileCreate, time, 5, new FileActivity("a.txt", ActivityAction.FileCreate, time, "a@x"),
                new FileActivity("b.txt", ActivityAction.FileCreate, time, "a@x"));
            var groupVm = new ActivityGroupViewModel(wall, group, group.NewestChangestamps);

            groupVm.RefreshResolvedActivities(group.FileActivities);

            Assert.Equal(3, groupVm.ResolvedActivities.Count);
            var unresolved = Assert.IsType<UnresolvedActivityViewModel>(groupVm.ResolvedActivities[2]);
            Assert.Equal(3, unresolved.Count);
            Assert.Contains("3", unresolved.Text);
        }

        [Fact]
        public void TheWallShowsThatItLoadsMoreOnlyBelowShownActivities()
        {
            var wall = new ActivityWallViewModel();
            wall.LoadingHistory = true;
            Assert.False(wall.LoadingItem.LoadingMore);

            wall.InsertTodayItem(new FileActivity("a.txt", ActivityAction.FileCreate, DateTime.Now, "a@x"), new Stamps(7));
            Assert.True(wall.LoadingItem.LoadingMore);
            Assert.False(wall.CheckIfToday(new Stamps(6)));
            Assert.True(wall.CheckIfToday(new Stamps(8)));
        }

        [Fact]
        public void ContactsSortByNameEmailOrSharedTresors()
        {
            var ann = new UserViewModel("Ann", "z@x");
            var bob = new UserViewModel("Bob", "a@x");
            bob.SharedTresors.Add(new SharedTresorViewModel(null, "T1"));
            var users = new[] { bob, ann };

            Assert.Equal(new[] { ann, bob }, UsersViewModel.Sort(users, UserSortTpye.name, TriBool.True));
            Assert.Equal(new[] { ann, bob }, UsersViewModel.Sort(users, UserSortTpye.email, TriBool.False));
            Assert.Equal(new[] { bob, ann }, UsersViewModel.Sort(users, UserSortTpye.tresors, TriBool.False));
        }
    }
}
