using System.Security;
using System.Threading;
using DotNetApiInterface;
using WinGuiV4.GuiModel;
using WinGuiV4.ZenlavoModel;
using Xunit;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The sign-in (003, issue 6) where it runs without WPF: what the auth handler model does before a sign-in reaches the core.
    /// </summary>
    public class SignInTests
    {
        [Fact]
        public void ASignInWithoutEmailOrPasswordIsRefusedBeforeItReachesTheCore()
        {
            // no global objects: a call into the core would throw
            var auth = new AuthHandlerModel(null);
            var password = new SecureString();
            password.AppendChar('x');

            foreach (var creds in new[]
            {
                null,
                new RegisterCredentials { UserEmail = "", Password = password },
                new RegisterCredentials { UserEmail = "user@example.test", Password = new SecureString() },
            })
            {
                IGarrimexError error;
                Assert.Equal(AuthSessionResult.CredentialsNotSupplied, auth.LoginWithCredentials(creds, ReasonToUseAuthHandler.LoginWithPasswordFailed, out error));
                Assert.Null(error);
            }
        }

        [Fact]
        public void TheVerificationCheckEndsWithoutASignInOnceThePageIsLeft()
        {
            var left = new CancellationTokenSource();
            left.Cancel();

            Assert.Equal(CheckVerifyResult.Interrupted, new AuthHandlerModel(null).CheckVerify(left.Token, new RegisterCredentials { UserEmail = "user@example.test" }));
        }
    }
}
