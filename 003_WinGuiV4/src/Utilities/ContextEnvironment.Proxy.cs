using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace WinGuiV4.Utilities
{
    /// <summary>A user name and password kept in the secure store (readable by this Windows user only).</summary>
    public class SecureStoreData
    {
        public string UserEmail { get; set; }
        public SecureString Password { get; set; }
    }

    public static partial class ContextEnvironment
    {
        /// <summary>The proxy's user name and password, encrypted for the current Windows user (DPAPI).</summary>
        private static string ProxyCredentialsFile
        {
            get { return DefaultZenlavoDirectory + "proxy.dat"; }
        }

        /// <summary>The stored proxy credentials; null when none are stored or they can't be read.</summary>
        public static SecureStoreData GetProxyCredentialsData()
        {
            try
            {
                if (!File.Exists(ProxyCredentialsFile))
                    return null;
                var plain = ProtectedData.Unprotect(File.ReadAllBytes(ProxyCredentialsFile), null, DataProtectionScope.CurrentUser);
                var text = Encoding.UTF8.GetString(plain);
                Array.Clear(plain, 0, plain.Length);
                var separator = text.IndexOf('\0');
                if (separator < 0)
                    return null;
                return new SecureStoreData { UserEmail = text.Substring(0, separator), Password = text.Substring(separator + 1).ToSecureString() };
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void SaveProxyCredentialsData(string userName, SecureString password)
        {
            var plain = Encoding.UTF8.GetBytes((userName ?? "") + "\0" + (password.ToStringFromSecureString() ?? ""));
            try
            {
                Directory.CreateDirectory(DefaultZenlavoDirectory);
                File.WriteAllBytes(ProxyCredentialsFile, ProtectedData.Protect(plain, null, DataProtectionScope.CurrentUser));
            }
            finally
            {
                Array.Clear(plain, 0, plain.Length);
            }
        }

        public static void RemoveProxyCredentialsData()
        {
            if (File.Exists(ProxyCredentialsFile))
                File.Delete(ProxyCredentialsFile);
        }
    }
}
