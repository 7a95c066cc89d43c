using System;
using System.IO;
using System.Reflection;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// What Zenlavo sets in Windows for the tresors: the tresor icon of a synced tresor's folder (desktop.ini).
    /// </summary>
    public class ZenlavoOsManager
    {
        private const string DesktopIni = "desktop.ini";

        /// <summary>
        /// Gives the folder the Zenlavo tresor icon, or takes it away (remove). refreshExplorer makes Explorer show the change now
        /// (the folder's attributes change, which Explorer watches).
        /// </summary>
        public void SetFolderTresorIcon(string folderPath, bool remove, bool refreshExplorer)
        {
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
                return;
            var iniPath = Path.Combine(folderPath, DesktopIni);
            var dir = new DirectoryInfo(folderPath);

            if (remove)
            {
                if (File.Exists(iniPath))
                {
                    File.SetAttributes(iniPath, FileAttributes.Normal);
                    File.Delete(iniPath);
                }
                dir.Attributes &= ~(FileAttributes.System | FileAttributes.ReadOnly);
            }
            else
            {
                if (File.Exists(iniPath))
                    File.SetAttributes(iniPath, FileAttributes.Normal);
                File.WriteAllText(iniPath, "[.ShellClassInfo]\r\nIconResource=" + Assembly.GetExecutingAssembly().Location + ",0\r\n");
                File.SetAttributes(iniPath, FileAttributes.Hidden | FileAttributes.System);
                dir.Attributes |= FileAttributes.ReadOnly;
            }

            if (refreshExplorer)
                Directory.SetLastWriteTime(folderPath, DateTime.Now);
        }
    }
}
