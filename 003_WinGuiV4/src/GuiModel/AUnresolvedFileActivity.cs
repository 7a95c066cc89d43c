/*
 * Builds a file activity by copying the group's action, category, newest date and first event's
 * modifier email once, at construction. These settable values then no longer follow the group.
 * FilePath stays null until a caller assigns it.
 */
using DotNetApiInterface;
using DotNetApiInterface.Connections;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using System;

namespace WinGuiV4.GuiModel
{
    public class AUnresolvedFileActivity: AFileActivity
    {
        public AActivityGroup Host { get; private set; }
        public ActivityAction Action { get; set; }
        public ActivityCategory Category { get; set; }
        public DateTime Timestamp { get; set; }
        public string ModifierUserEmail { get; set; }
        public string FilePath { get; set; }

        public AUnresolvedFileActivity(AActivityGroup host)
        {
            Action = host.Action;
            Category = host.Category;
            ModifierUserEmail = host.GetFirstEvent().ModifierUserEmail;
            Timestamp = host.NewestDate;
            Host = host;
        }
    }
}
