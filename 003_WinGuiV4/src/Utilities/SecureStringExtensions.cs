using System;
using System.Runtime.InteropServices;
using System.Security;

namespace WinGuiV4.Utilities
{
    public static class SecureStringExtensions
    {
        /// <summary>The two secure strings hold the same characters (two nulls are equal).</summary>
        public static bool SecureStringEquals(this SecureString first, SecureString second)
        {
            if (first == null || second == null)
                return first == null && second == null;
            if (first.Length != second.Length)
                return false;

            IntPtr firstPtr = IntPtr.Zero, secondPtr = IntPtr.Zero;
            try
            {
                firstPtr = Marshal.SecureStringToBSTR(first);
                secondPtr = Marshal.SecureStringToBSTR(second);
                for (int i = 0; i < first.Length * 2; i++)
                {
                    if (Marshal.ReadByte(firstPtr, i) != Marshal.ReadByte(secondPtr, i))
                        return false;
                }
                return true;
            }
            finally
            {
                if (firstPtr != IntPtr.Zero)
                    Marshal.ZeroFreeBSTR(firstPtr);
                if (secondPtr != IntPtr.Zero)
                    Marshal.ZeroFreeBSTR(secondPtr);
            }
        }
    }
}
