using WinGuiV4.ViewModel;
using Xunit;
using Resources = WinGuiV4.Properties.Resources;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The share dialog's rule of issue 23 that runs without WPF: the e-mail of a tresor's invitation link.
    /// </summary>
    public class ShareIssueTests
    {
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
