namespace WinGuiV4.ThirdParty
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using Microsoft.Win32;

    // The folder last used in the common open/save dialog for a file extension ("*": any), as Windows records it in
    // HKCU\...\Explorer\ComDlg32\OpenSavePidlMRU: the first entry of MRUListEx is an item id list of the file; its folder is returned.
    public static class GetLastPathFromRegistry
    {
        private const string MruKey = @"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\OpenSavePidlMRU\";

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SHGetPathFromIDListW(IntPtr pidl, StringBuilder pszPath);

        /// <returns>the folder, or null if none is recorded</returns>
        public static string GetLastPath(string extension)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(MruKey + extension))
            {
                var order = key?.GetValue("MRUListEx") as byte[];
                if (order == null || order.Length < 4)
                    return null;
                int first = BitConverter.ToInt32(order, 0);
                var pidl = key.GetValue(first.ToString()) as byte[];
                if (pidl == null)
                    return null;

                IntPtr buffer = Marshal.AllocHGlobal(pidl.Length);
                try
                {
                    Marshal.Copy(pidl, 0, buffer, pidl.Length);
                    var path = new StringBuilder(260);
                    if (!SHGetPathFromIDListW(buffer, path))
                        return null;
                    return System.IO.Path.GetDirectoryName(path.ToString());
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
        }
    }
}
