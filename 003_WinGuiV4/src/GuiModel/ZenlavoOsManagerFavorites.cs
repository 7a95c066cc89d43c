using System;
using System.IO;
using WinGuiV4.Utilities;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The Zenlavo folder among Explorer's favorites (a shortcut in the user's Links folder), switched on and off in the settings.
    /// </summary>
    public static class ZenlavoOsManagerFavorites
    {
        private static string FavoritesLinkPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Links", "Zenlavo.lnk"); }
        }

        /// <summary>Creates the shortcut to the Zenlavo folder; an existing one is replaced with <paramref name="overwrite"/>.</summary>
        public static void CreateFavoritesLink(this ZenlavoOsManager osManager, bool overwrite)
        {
            var linkPath = FavoritesLinkPath;
            if (File.Exists(linkPath) && !overwrite)
                return;

            Directory.CreateDirectory(Path.GetDirectoryName(linkPath));
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));
            dynamic link = shell.CreateShortcut(linkPath);
            link.TargetPath = ContextEnvironment.OriginalDefaultTresorPath;
            link.Save();
        }

        public static void DeleteFavoritesLink(this ZenlavoOsManager osManager)
        {
            if (File.Exists(FavoritesLinkPath))
                File.Delete(FavoritesLinkPath);
        }
    }
}
