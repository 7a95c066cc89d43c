using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Xunit;

namespace Zenlavo.Tests
{
    // The core API as the GUI's TaskGuard opens it: new WZenlavoApiFactory(), then its workspace (the can-run provider
    // is tested in CoreWrapperTests).
    public class CoreApiTests
    {
        static IWorkspace CreateWorkspace(IZenlavoApiFactory factory, WorkspaceSettings settings = null)
        {
            var config = factory.CreateDefaultWorkspaceConfig("Windows", factory.CreateBaseVersionNumber(4, 0, 1));
            return factory.CreateWorkspace(config, settings ?? factory.CreateDefaultWorkspaceSettings());
        }

        [Fact]
        public void SignInReachesTheCoreAndComesBackAsItsNetworkError()
        {
            IZenlavoApiFactory factory = new CoreManagedWrapper.WZenlavoApiFactory();
            using (var workspace = CreateWorkspace(factory))
            using (var canRun = factory.CreateStoppableCanRunProvider())
            {
                IRuntimeId id;
                using (var authHandler = workspace.CreateAuthHandler(out id))
                {
                    var password = new SecureString();
                    password.AppendChar('x');

                    IGarrimexError error = authHandler.LoginWithPassword(canRun, "user@example.invalid", password);

                    Assert.True(error.IsError);
                    Assert.Equal(GarrimexErrorCode.NetworkConnectionError, error.ErrorCode);
                    Assert.Null(authHandler.GetUserHandler());
                    var thrown = Assert.ThrowsAny<IGarrimexError>(() => authHandler.GetCloudInfo(canRun, CloudInfoRefreshMode.LastKnownOrRefresh));
                    Assert.Equal(GarrimexErrorCode.NetworkConnectionError, thrown.ErrorCode);
                }
                Assert.NotNull(workspace.GetAuthHandler(id));
            }
        }

        [Fact]
        public void WorkspaceKnowsOnlyTheAuthHandlersItCreated()
        {
            IZenlavoApiFactory factory = new CoreManagedWrapper.WZenlavoApiFactory();
            using (var workspace = CreateWorkspace(factory))
            using (var other = CreateWorkspace(factory))
            {
                IRuntimeId id;
                workspace.CreateAuthHandler(out id).Dispose();

                Assert.Null(other.GetAuthHandler(id));
            }
        }

        [Fact]
        public void WorkspaceKeepsTheProxySettingsItIsGiven()
        {
            IZenlavoApiFactory factory = new CoreManagedWrapper.WZenlavoApiFactory();
            var settings = factory.CreateDefaultWorkspaceSettings();
            settings.ProxySetting.ProxyHost = "proxy.example.invalid";
            settings.ProxySetting.ProxyPort = 3128;
            using (var workspace = CreateWorkspace(factory, settings))
            {
                Assert.Equal("proxy.example.invalid", workspace.GetSettings().ProxySetting.ProxyHost);

                var proxy = factory.CreateProxySettings();
                proxy.ProxyHost = "a-proxy-host-longer-than-sixteen.example.invalid";
                proxy.ProxyPort = 8080;
                workspace.SetProxySettings(proxy);

                Assert.Equal("a-proxy-host-longer-than-sixteen.example.invalid", workspace.GetSettings().ProxySetting.ProxyHost);
                Assert.Equal((ushort)8080, workspace.GetSettings().ProxySetting.ProxyPort);
            }
        }

        [Fact]
        public void CloudBrowserListingOfATresorComesBackAsTheCoresNetworkError()
        {
            // a tresor comes from a signed-in user's tresor handler, which needs the cloud: the wrapper's tresor over a live core object
            IZenlavoApiFactory factory = new CoreManagedWrapper.WZenlavoApiFactory();
            IntPtr handle = Marshal.AllocHGlobal(8);
            Marshal.WriteIntPtr(handle, Marshal.AllocHGlobal(512));
            ConstructorInfo ctor = factory.GetType().Assembly.GetType("CoreManagedWrapper.WTresorTransactions", true)
                .GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Single();
            var tresor = (ITresorTransactions)ctor.Invoke(new object[] { handle });
            using (ICloudBrowser browser = tresor.GetCloudBrowser())
            {
                IDirectoryTransactions dir;
                bool changed;

                IGarrimexError error = browser.GetDirectory("Documents", out dir, out changed);

                Assert.Equal(GarrimexErrorCode.NetworkConnectionError, error.ErrorCode);
                Assert.Null(dir);
            }
        }
    }
}
