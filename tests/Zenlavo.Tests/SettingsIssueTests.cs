using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4;
using WinGuiV4.Utilities;
using Xunit;
using Settings = WinGuiV4.Properties.Settings;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The settings that take effect (003, issue 24) where they run without WPF: the saved proxy at the next start.
    /// </summary>
    public class SettingsIssueTests
    {
        [Fact]
        public void TheSavedProxyAndItsCredentialsReachTheCoreAtTheNextStart()
        {
            var s = Settings.Default;
            string host = s.ProxyHost, type = s.ProxyType, mode = s.ProxyMode;
            int port = s.ProxyPort;
            bool auth = s.ProxyAuthRequired;
            try
            {
                var password = new SecureString();
                password.AppendChar('p');
                s.ProxyHost = "proxy.example.test"; s.ProxyPort = 3128; s.ProxyType = "Http"; s.ProxyAuthRequired = true; s.ProxyMode = "Manual";
                ContextEnvironment.SaveProxyCredentialsData("proxyuser", password);

                ProxySettings set = new GlobalObjects().Workspace.GetSettings().ProxySetting;
                Assert.Equal(ProxyType.Http, set.ProxyType);
                Assert.Equal("proxy.example.test", set.ProxyHost);
                Assert.Equal(3128, set.ProxyPort);
                Assert.True(set.UseAuth);
                Assert.Equal("proxyuser", set.ProxyUser);
            }
            finally
            {
                s.ProxyHost = host; s.ProxyPort = port; s.ProxyType = type; s.ProxyAuthRequired = auth; s.ProxyMode = mode;
                ContextEnvironment.RemoveProxyCredentialsData();
            }
        }
    }
}
