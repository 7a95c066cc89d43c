using System;
using DotNetApiInterface;

namespace WinGuiV4
{
    public static class IGarrimexErrorExtensionMethods
    {
        /// <summary>The error, or an error it was caused by (its inner exceptions), has the given error string (its text or the name of its code).</summary>
        public static bool HasCausedByOrSame(this IGarrimexError error, string errorString)
        {
            for (Exception e = error; e != null; e = e.InnerException)
            {
                var coreError = e as IGarrimexError;
                if (coreError != null && coreError.IsError && (coreError.ErrorString == errorString || coreError.ErrorCode.ToString() == errorString))
                    return true;
            }
            return false;
        }
    }
}
