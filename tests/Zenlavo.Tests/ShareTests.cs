using System;
using System.Collections.Generic;
using System.Linq;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using Xunit;
using Resources = WinGuiV4.Properties.Resources;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The rules of the share dialog and of the encrypted links (003) that run without WPF: the error page of a link,
    /// the values of a changed link, the limits of a new link, and the order of a tresor's members.
    /// </summary>
    public class ShareTests
    {
        private class LinkId : IRuntimeId
        {
            public LinkId(ulong id) { Id = id; }
            public ulong Id { get; private set; }
            public bool IsInvalid { get { return false; } }
            public int CompareTo(object obj) { return Id.CompareTo(((IRuntimeId)obj).Id); }
            public override bool Equals(object obj) { return obj is IRuntimeId && ((IRuntimeId)obj).Id == Id; }
            public override int GetHashCode() { return Id.GetHashCode(); }
        }

        private class InvitationLink : AInvitationLinkData
        {
            public InvitationLink(string url) { Url = url.ToSecureString(); CreatorEmail = "oscar@x.com"; }
        }

        [Fact]
        public void AFailedUploadOffersToTryAgainWhileAnEarlyCheckOnlyExplainsAndCloses()
        {
            var upload = new EncryptedErrorMessageViewModel(EncryptedErrorType.UploadFailed, "100 MB", false, GarrimexErrorCode.NoInternetConnection);
            Assert.Equal(Resources.EncryptedLinkErrorMessage_UploadFailedNet, upload.ErrorText);
            Assert.Equal(Resources.MessageBox_TryAgain, upload.OkText);
            Assert.Equal(Resources.MessageBox_Close, upload.CloseText);

            var tooBig = new EncryptedErrorMessageViewModel(EncryptedErrorType.EarlyCheckError, "100 MB", false, GarrimexErrorCode.FileTooBig);
            Assert.Equal(Resources.EncryptedLinkErrorMessage_EarlyCheck_TooBig, tooBig.ErrorHeader);
            Assert.EndsWith(" 100 MB", tooBig.ErrorText);
            Assert.Equal("", tooBig.CloseText);
            Assert.False(tooBig.IsUpgradableOkay);
        }

        [Fact]
        public void TheMonthlyLimitOffersAnUpgradeOnlyOutsideABusiness()
        {
            Assert.True(new EncryptedErrorMessageViewModel(EncryptedErrorType.MonthlyLimit, "", false, GarrimexErrorCode.LiveLinkMonthlyLimitReached).IsUpgradableOkay);
            Assert.False(new EncryptedErrorMessageViewModel(EncryptedErrorType.MonthlyLimit, "", true, GarrimexErrorCode.LiveLinkMonthlyLimitReached).IsUpgradableOkay);
            Assert.Throws<ArgumentOutOfRangeException>(() => new EncryptedErrorMessageViewModel((EncryptedErrorType)99, "", false, GarrimexErrorCode.OperationCancelled));
        }

        [Fact]
        public void AChangedLinkKeepsItsDaysWithinThePlansLimitAndFallsBackToItsOwnValues()
        {
            var vm = new ModifyEncryptedLinkViewModel("header") { ExpireDaysLimit = 30 };
            vm.SetDownloadExpire(4, DateTime.UtcNow.AddDays(10.5));
            Assert.Equal("4", vm.DownloadCount);
            Assert.Equal(10, vm.ExpireDaysDefault);

            vm.ExpireDays = "90";
            Assert.Equal(30, vm.GetExpireDays());
            vm.ExpireDays = "x";
            Assert.Equal(10, vm.GetExpireDays());
            vm.DownloadCount = "0";
            Assert.Equal(1, vm.GetDownloadCount());
            vm.DownloadCount = "";
            Assert.Equal(4, vm.GetDownloadCount());
        }

        [Fact]
        public void ANewLinkHasADownloadLimitOnlyWhenSwitchedOnWithANumber()
        {
            var vm = new CreateLiveLinksViewModel { DownloadCount = "5" };
            Assert.False(vm.HasDownloadCount);
            vm.IsDownloadCountSettingEnabled = true;
            Assert.True(vm.HasDownloadCount);
            Assert.Equal(5, vm.GetDownloadCount());
            vm.DownloadCount = "";
            Assert.False(vm.HasDownloadCount);
            Assert.True(vm.IsKnownPreError(GarrimexErrorCode.LiveLinkFileTooBig));
            Assert.False(vm.IsKnownPreError(GarrimexErrorCode.OperationCancelled));
        }

        [Fact]
        public void MembersAreListedByRoleThenPendingOnesThenInvitationLinks()
        {
            var host = new ShareMainViewModel();
            Func<string, Roles, MemberViewModel> member = (name, role) =>
                new MemberViewModel(name, "", "", name + "@x.com", false, new RolesViewModel(role), new List<RolesViewModel>(), host);
            var pending = member("pam", Roles.Editor);
            pending.IsPending = true;
            host.Members.Add(member("vic", Roles.Viewer));
            host.Members.Add(new InvitationLinkMemberViewModel(new InvitationLink("https://x/l"), new LinkId(7), "T", new LinkId(1), host,
                TresorPermissionType.Editor, TresorPermissionType.Owner, false, "", "", "oscar"));
            host.Members.Add(pending);
            host.Members.Add(member("ed", Roles.Editor));
            host.Members.Add(member("oscar", Roles.Owner));

            host.ReSort();

            Assert.Equal(new[] { "oscar", "ed", "vic", "pam" }, new[] { 0, 1, 2, 3 }.Select(i => ((MemberViewModel)host.Members[i]).GuiName));
            Assert.IsType<InvitationLinkMemberViewModel>(host.Members[4]);
        }

        [Fact]
        public void AnInvitationLinkIsTheSameEntryWhenItNamesTheSameLink()
        {
            var host = new ShareMainViewModel();
            Func<ulong, InvitationLinkMemberViewModel> link = id => new InvitationLinkMemberViewModel(new InvitationLink("https://x/" + id), new LinkId(id), "T",
                new LinkId(1), host, TresorPermissionType.Viewer, TresorPermissionType.Viewer, true, "", "", "oscar");
            host.Members.Add(link(7));
            Assert.Contains(link(7), host.Members);
            Assert.DoesNotContain(link(8), host.Members);
            Assert.True(link(7).CanRemove);
        }

        [Fact]
        public void AnInvitationLinksMailHasTheInvitationsSubjectAndTextAndGoesInBcc()
        {
            var vm = new SendLinkInEmailViewModel { IsTresorLink = true, RelPath = "Team", LinkUrl = "https://x/i/7", OptionalRecipients = "ann@x.com;bob@x.com;" };
            Assert.Equal("to=ann%40x.com%3Bbob%40x.com%3B", vm.Recipients);

            vm.IsInvitationLinkMode = true;

            Assert.Equal(Resources.InvitationLink_SendEmailSubject, vm.Subject);
            Assert.StartsWith("I would like to share my secure Zenlavo folder with you named: \"Team\"", vm.Body);
            Assert.Contains("To access this folder click here: https://x/i/7", vm.Body);
            Assert.Equal("bcc=ann%40x.com%3Bbob%40x.com%3B", vm.Recipients);
        }
    }
}
