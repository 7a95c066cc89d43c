/*
 * Holds DRM login credentials. The email is turned into a plain string at construction, while the
 * password stays a SecureString.
 */
using WinGuiV4.Utilities;

namespace WinGuiV4.DRM
{
    public class DrmUserCredentials
    {
        public DrmUserCredentials(System.Security.SecureString email, System.Security.SecureString password)
        {
            DrmEmailAddress = email.ToStringFromSecureString();
            DrmPassword = password;
        }

        public string DrmEmailAddress { get; set; }
        public System.Security.SecureString DrmPassword { get; set; }
    }
}
