using WinGuiV4;
using Xunit;

// The GUI's tests share the machine-wide settings file (GlobalData.xml) and the core's counters: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zenlavo.Tests
{
    /// <summary>
    /// The program's start (003 App): the machine-wide objects over the core (GlobalObjects on the TaskGuard over
    /// CoreManagedWrapper.WZenlavoApiFactory); without a signed-in user the App shows the sign-in page.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void TheCoreStartsWithAnAuthHandlerAndNoSignedInUser()
        {
            var global = new GlobalObjects();
            Assert.NotNull(global.Workspace);
            Assert.NotNull(global.AuthHandler);
            Assert.False(global.IsLoggedIn);
        }
    }
}
