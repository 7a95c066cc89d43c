using System.Security;
using System.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4;
using WinGuiV4.GuiModel;
using WinGuiV4.ZenlavoModel;
using Xunit;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The sign-in (003) where it runs without WPF: the auth handler model (Global.AuthHandlerModel) that the sign-in,
    /// registration, verification and two-factor pages sign in through.
    /// </summary>
    public class SignInTests
    {
        [Fact]
        public void ASignInReachesTheCoreAndAnUnreachableCloudLeavesNoUserSignedIn()
        {
            var global = new GlobalObjects();
            var auth = new AuthHandlerModel(global);
            var password = new SecureString();
            password.AppendChar('x');

            IGarrimexError error;
            var result = auth.LoginWithCredentials(new RegisterCredentials { UserEmail = "user@example.invalid", Password = password }, ReasonToUseAuthHandler.LoginWithPasswordFailed, out error);

            // the sign-in page shows a network error for it
            Assert.Equal(AuthSessionResult.GeneralError, result);
            Assert.Equal(GarrimexErrorCode.NetworkConnectionError, error.ErrorCode);
            Assert.False(auth.IsLoggedIn);
        }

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
