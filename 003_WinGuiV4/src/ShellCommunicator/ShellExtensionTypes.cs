/*
 * Data shapes exchanged with the shell extension as JSON, each field given a camel-case name
 * through Newtonsoft.Json's JsonProperty: a request listing file names, and a reply with menu
 * items and a flag for showing the menu.
 */
#region Using directives

using Newtonsoft.Json;

#endregion

namespace WinGuiV4.ShellCommunicator
{
    class ShellExtGetFileMenuRequest
    {
        [JsonProperty("fileNames")]
        public string[] FileNames;
    }

    class ShellExtGetFileMenuResult
    {
        [JsonProperty("menuItems")]
        public MenuItem[] MenuItems;

        [JsonProperty("showMenu")]
        public bool ShowMenu;
    }

    class MenuItem
    {
        [JsonProperty("name")]
        public string Name;

        [JsonProperty("title")]
        public string Title;

        [JsonProperty("showIcon")]
        public bool ShowIcon;

        [JsonProperty("isExternalIcon")]
        public bool IsExternalIcon;

        [JsonProperty("iconPath")]
        public string IconPath;

        [JsonProperty("iconIndex")]
        public int IconIndex;

        /// <summary>
        /// Submenus use the same MenuItem type, so the JSON can nest menus to any depth.
        /// </summary>
        [JsonProperty("subMenus")]
        public MenuItem[] SubMenus;
    }
}
