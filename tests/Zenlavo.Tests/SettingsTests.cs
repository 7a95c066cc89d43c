using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using Xunit;
using Settings = WinGuiV4.Properties.Settings;

namespace Zenlavo.Tests
{
    /// <summary>
    /// The settings (003) where they run without WPF: how the proxy fields reach the core, the saved proxy,
    /// the proxy fields' rules, the password change dialog's modes and the languages offered. (SettingsViewModel holds
    /// a field of its WPF window: it does not load without WPF.)
    /// </summary>
    public class SettingsTests
    {
        static SecureString Secret(string text)
        {
            var secure = new SecureString();
            foreach (var c in text)
                secure.AppendChar(c);
            return secure;
        }

        [Fact]
        public void TheProxyFieldsReachTheCoresWorkspaceAsItsProxySettings()
        {
            IZenlavoApiFactory factory = new CoreManagedWrapper.WZenlavoApiFactory();
            var config = factory.CreateDefaultWorkspaceConfig("Windows", factory.CreateBaseVersionNumber(4, 0, 1));
            using (var workspace = factory.CreateWorkspace(config, factory.CreateDefaultWorkspaceSettings()))
            {
                var proxy = new ProxySettingsData("proxy.example.test", 3128, ProxyType.Socks5, ProxySettingTypes.Manual);
                workspace.SetProxySettings(GlobalObjects.CreateProxySettings(factory, proxy, true, "proxyuser", Secret("pw")));

                ProxySettings set = workspace.GetSettings().ProxySetting;
                Assert.Equal(ProxyType.Socks5, set.ProxyType);
                Assert.Equal("proxy.example.test", set.ProxyHost);
                Assert.Equal(3128, set.ProxyPort);
                Assert.True(set.UseAuth);
                Assert.Equal("proxyuser", set.ProxyUser);
            }
        }

        [Fact]
        public void WithoutSignInOrWithoutAProxyNoUserOrHostGoesToTheCore()
        {
            IZenlavoApiFactory factory = new CoreManagedWrapper.WZenlavoApiFactory();

            var noAuth = GlobalObjects.CreateProxySettings(factory, new ProxyData("proxy.example.test", 8080, ProxyType.Http), false, "proxyuser", Secret("pw"));
            Assert.Equal(ProxyType.Http, noAuth.ProxyType);
            Assert.False(noAuth.UseAuth);
            Assert.Equal("", noAuth.ProxyUser);
            Assert.Equal(0, noAuth.ProxyPass.Length);

            foreach (var none in new[] { null, new ProxyData("", 0, ProxyType.Http), new ProxyData("proxy.example.test", 8080, ProxyType.None) })
            {
                var settings = GlobalObjects.CreateProxySettings(factory, none, true, "proxyuser", Secret("pw"));
                Assert.Equal(ProxyType.None, settings.ProxyType);
                Assert.Equal("", settings.ProxyHost);
                Assert.Equal(0, settings.ProxyPort);
                Assert.False(settings.UseAuth);
            }
        }

        [Fact]
        public void TheSavedProxyIsReadWithItsModeAndNoSavedProxyReadsAsNoneOrEmpty()
        {
            keepingTheSavedProxy(s =>
            {
                s.ProxyHost = "proxy.example.test"; s.ProxyPort = 1080; s.ProxyType = "Socks4a"; s.ProxyAuthRequired = true; s.ProxyMode = "Manual";
                ProxySettingsData saved = new ProxyDetector().GetProxyFromSavedSettings();
                Assert.Equal("proxy.example.test", saved.Host);
                Assert.Equal(1080, saved.Port);
                Assert.Equal(ProxyType.Socks4a, saved.Type);
                Assert.Equal(ProxySettingTypes.Manual, saved.SettingType);
                Assert.True(saved.IsCustomPasswordProtected);

                s.ProxyHost = ""; s.ProxyPort = 0; s.ProxyType = "None"; s.ProxyMode = "Autodetect";
                Assert.Null(new ProxyDetector().GetProxyFromSavedSettings());
                ProxySettingsData empty = new ProxyDetector().GetProxyFromSavedSettings(false);
                Assert.True(empty.IsEmpty);
                Assert.Equal(ProxySettingTypes.Autodetect, empty.SettingType);
            });
        }

        /// <summary>Runs a test on the saved proxy settings and puts them back after it.</summary>
        private static void keepingTheSavedProxy(Action<Settings> test)
        {
            var s = Settings.Default;
            string host = s.ProxyHost, type = s.ProxyType, mode = s.ProxyMode;
            int port = s.ProxyPort;
            bool auth = s.ProxyAuthRequired;
            try
            {
                test(s);
            }
            finally
            {
                s.ProxyHost = host; s.ProxyPort = port; s.ProxyType = type; s.ProxyAuthRequired = auth; s.ProxyMode = mode;
            }
        }

        [Fact]
        public void TheProxyPortFieldTakesOnlyAPortNumber()
        {
            var vm = new ProxySettingsViewModel { ProxyPort_string = "8080" };
            Assert.Equal(8080, vm.ProxyPort);

            foreach (var wrong in new[] { "80a", "-1", "70000", "" })
            {
                vm.ProxyPort_string = wrong;
                Assert.Equal(0, vm.ProxyPort);
                Assert.Equal("", vm.ProxyPort_string);
            }
        }

        [Fact]
        public void AFinishedPasswordChangeOnlyClosesTheDialogAndAChangeNeedsBothPasswords()
        {
            // no global objects: a change that reached the core would throw
            bool? closedAsChanged = null;
            var vm = new ChangePasswordViewModel(null, "user@example.test") { CloseDialog = changed => closedAsChanged = changed };

            vm.ChangePasswordCommand.Execute("not two passwords");
            vm.ChangePasswordCommand.Execute(new[] { Secret("old") });
            Assert.False(vm.ChangingPassword);
            Assert.Null(closedAsChanged);

            vm.FinishedMode = true;
            vm.ChangePasswordCommand.Execute(new[] { Secret("old"), Secret("new") });
            Assert.True(closedAsChanged);
            Assert.False(vm.ChangingPassword);
        }

        [Fact]
        public void TheCoreOffersTheFiveLanguagesOfTheProgramByCodeAndName()
        {
            // GlobalObjects.ExecuteGetAvailableLanguages' call (its guard needs WPF); the settings page keeps the codes it has texts of
            IZenlavoApiFactory factory = new CoreManagedWrapper.WZenlavoApiFactory();
            IDictionary<string, string> languages;
            using (var workspace = factory.CreateWorkspace(factory.CreateDefaultWorkspaceConfig("Windows", factory.CreateBaseVersionNumber(4, 0, 1)), factory.CreateDefaultWorkspaceSettings()))
            using (var progress = factory.CreateProgressProvider())
                Assert.False(workspace.GetAvailableLanguages(progress, false, out languages).IsError);
            Assert.Equal(new[] { SelectableLanguage.German, SelectableLanguage.English, SelectableLanguage.Spanish, SelectableLanguage.French, SelectableLanguage.Hungarian },
                languages.Keys.Where(code => GlobalObjects.LanguageCodeOf(GlobalObjects.LanguageOf(code)) == code).Select(GlobalObjects.LanguageOf).ToArray());
            Assert.Equal("Magyar", languages["hu"]);
        }

        [Fact]
        public void TheSavedProxyAndItsCredentialsReachTheCoreAtTheNextStart()
        {
            keepingTheSavedProxy(s =>
            {
                s.ProxyHost = "proxy.example.test"; s.ProxyPort = 3128; s.ProxyType = "Http"; s.ProxyAuthRequired = true; s.ProxyMode = "Manual";
                ContextEnvironment.SaveProxyCredentialsData("proxyuser", Secret("p"));
                try
                {
                    ProxySettings set = new GlobalObjects().Workspace.GetSettings().ProxySetting;
                    Assert.Equal(ProxyType.Http, set.ProxyType);
                    Assert.Equal("proxy.example.test", set.ProxyHost);
                    Assert.Equal(3128, set.ProxyPort);
                    Assert.True(set.UseAuth);
                    Assert.Equal("proxyuser", set.ProxyUser);
                }
                finally
                {
                    ContextEnvironment.RemoveProxyCredentialsData();
                }
            });
        }
    }
}
