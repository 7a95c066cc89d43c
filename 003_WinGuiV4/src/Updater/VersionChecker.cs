namespace WinGuiV4.Updater
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Checks the Authenticode signature of a downloaded installer (the Outlook add-in's) with Windows' WinVerifyTrust,
    /// before it is started.
    /// </summary>
    internal static class VersionChecker
    {
        private static readonly Guid genericVerifyV2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class WinTrustFileInfo
        {
            public uint StructSize = (uint)Marshal.SizeOf(typeof(WinTrustFileInfo));
            public IntPtr FilePath;
            public IntPtr hFile = IntPtr.Zero;
            public IntPtr pgKnownSubject = IntPtr.Zero;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class WinTrustData
        {
            public uint StructSize = (uint)Marshal.SizeOf(typeof(WinTrustData));
            public IntPtr PolicyCallbackData = IntPtr.Zero;
            public IntPtr SIPClientData = IntPtr.Zero;
            public WinTrustDataUIChoice UIChoice = WinTrustDataUIChoice.None;
            public WinTrustDataRevocationChecks RevocationChecks = WinTrustDataRevocationChecks.None;
            public WinTrustDataChoice UnionChoice = WinTrustDataChoice.File;
            public IntPtr FileInfoPtr;
            public WinTrustDataStateAction StateAction = WinTrustDataStateAction.Ignore;
            public IntPtr StateData = IntPtr.Zero;
            public string URLReference = null;
            public WinTrustDataProvFlags ProvFlags = WinTrustDataProvFlags.RevocationCheckChainExcludeRoot;
            public WinTrustDataUIContext UIContext = WinTrustDataUIContext.Execute;
        }

        [DllImport("wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
        private static extern WinVerifyTrustResult WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, WinTrustData pWVTData);

        /// <summary>NoError when the file carries a valid embedded signature; checkRevocation also checks the whole chain for revoked certificates.</summary>
        public static UpdateVerificationResult VerifyUpdate(string filePath, bool checkRevocation)
        {
            var fileInfo = new WinTrustFileInfo { FilePath = Marshal.StringToCoTaskMemUni(filePath) };
            IntPtr fileInfoPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(WinTrustFileInfo)));
            try
            {
                Marshal.StructureToPtr(fileInfo, fileInfoPtr, false);
                var data = new WinTrustData
                {
                    FileInfoPtr = fileInfoPtr,
                    RevocationChecks = checkRevocation ? WinTrustDataRevocationChecks.WholeChain : WinTrustDataRevocationChecks.None
                };
                return WinVerifyTrust(IntPtr.Zero, genericVerifyV2, data) == WinVerifyTrustResult.Success
                    ? UpdateVerificationResult.NoError
                    : UpdateVerificationResult.UnverifiedEmbeddedSignature;
            }
            catch (Exception)
            {
                return UpdateVerificationResult.UnknownError;
            }
            finally
            {
                Marshal.FreeCoTaskMem(fileInfoPtr);
                Marshal.FreeCoTaskMem(fileInfo.FilePath);
            }
        }
    }
}
