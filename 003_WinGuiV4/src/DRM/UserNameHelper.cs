/*
 * Produces a name for the current user. It prefers the display name returned by the Windows
 * GetUserNameEx call and falls back to Environment.UserName when that call fails or yields only
 * whitespace.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace WinGuiV4.DRM
{
    public static class UserNameHelper
    {
        private static string GetUserAdDisplayName()
        {
            StringBuilder userName = new StringBuilder(256);

            // The size passed in is the buffer capacity of 256 characters, and the native call
            // updates it through ref.
            int userNameSize = userName.Capacity;

            // A zero result means the call failed, for example because the buffer was too small,
            // and makes this method return null.
            if (WinApi.GetUserNameEx(WinApi.ExtendedNameFormat.NameDisplay, userName, ref userNameSize) != 0)
            {
                return userName.ToString();
            }

            return null;
        }

        private static class WinApi
        {
            [DllImport("secur32.dll", CharSet = CharSet.Auto, SetLastError = true)]
            public static extern int GetUserNameEx(ExtendedNameFormat nameFormat, StringBuilder userName, ref int userNameSize);

            public enum ExtendedNameFormat
            {
                /// <summary>
                /// Unknown name type.
                /// </summary>
                NameUnknown = 0x00,
                NameFullyQualifiedDN = 0x01,
                NameSamCompatible = 0x02,
                NameDisplay = 0x03,
                NameUniqueId = 0x06,
                NameCanonical = 0x07,
                NameUserPrincipal = 0x08,
                NameCanonicalEx = 0x09,
                NameServicePrincipal = 0x0A,
                NameDnsDomain = 0x0C
            }
        }

        public static string GetUserDisplayName()
        {
            string displayName = GetUserAdDisplayName();
            // A null, empty or whitespace-only display name all lead to the fallback.
            if (!string.IsNullOrWhiteSpace(displayName))
            {
                return displayName;
            }
            else
            {
                return System.Environment.UserName;
            }
        }
        
    }
}
