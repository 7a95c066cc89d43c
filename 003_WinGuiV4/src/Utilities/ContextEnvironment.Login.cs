using System;
using System.Security;
using System.Windows.Controls;
using WinGuiV4.Controls;

namespace WinGuiV4.Utilities
{
    public static partial class ContextEnvironment
    {
        /// <summary>
        /// Forgets the remembered sign-in on this computer (what LoginModel.TrySaveAutologinDataAsync keeps machine-wide):
        /// the next start shows the sign-in page.
        /// </summary>
        public static void RemoveLoginData()
        {
            var global = App.Current == null ? null : App.Current.Global;
            if (global != null && global.GlobalSpecificData != null)
                global.GlobalSpecificData.AutologinEnabled = false;
        }

        /// <summary>The password of a command parameter that holds a PasswordBox or a WatermarkPasswordBox.</summary>
        /// <exception cref="ArgumentNullException">The parameter holds no password box.</exception>
        public static SecureString GetPasswordFromPasswordBox(object passwordBox)
        {
            var plain = passwordBox as PasswordBox;
            if (plain != null)
                return GetPasswordFromPasswordBox(plain);
            var watermark = passwordBox as WatermarkPasswordBox;
            if (watermark != null)
                return GetPasswordFromPasswordBox(watermark);
            throw new ArgumentNullException("passwordBox");
        }
    }
}
