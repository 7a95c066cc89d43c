using WinGuiV4.ViewModel;
using Xunit;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The rules of the main page's content screens that load without WPF: how the contacts search narrows the contacts.
    /// </summary>
    public class ContactsTests
    {
        [Fact]
        public void ContactsSearchNarrowsTheContactsByNameOrEmail()
        {
            var vm = new UsersViewModel();
            var ann = new UserViewModel("Ann Lee", "ann@x");
            var bob = new UserViewModel("Bob", "robert@y");
            vm.SetUsers(new[] { bob, ann });

            vm.SearchText = "LEE";
            Assert.Equal(new[] { ann }, vm.Users);
            vm.SearchText = "@Y";
            Assert.Equal(new[] { bob }, vm.Users);
            vm.SearchText = "";
            Assert.Equal(new[] { ann, bob }, vm.Users);
        }
    }
}
