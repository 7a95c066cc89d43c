/*
 * Presents a tresor-creation activity group as a permission activity. Action, category and
 * timestamp are read from the group on each access, and the modifier email from its first event.
 * The subject text is a fixed resource string, and both permissions are fixed at Owner.
 */
using DotNetApiInterface;
using DotNetApiInterface.Connections;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.Properties;
using System;

namespace WinGuiV4.GuiModel
{
    public class ATresorCreatedActivity : APermissionActivity
    {
        protected AActivityGroup Host { get; private set; }

        public ATresorCreatedActivity(AActivityGroup host)
        {
            Host = host;
        }

        public string ModifierUserEmail { get { return Host.GetFirstEvent().ModifierUserEmail; } }
        public ActivityAction Action { get { return Host.Action; } }
        public ActivityCategory Category { get { return Host.Category; } }
        public string SubjectUserEmail { get { return Resources.ActivityWall_CreatedTresorGeneral; } }
        public TresorPermissionType FromPermission { get { return TresorPermissionType.Owner; } }
        public TresorPermissionType ToPermission { get { return TresorPermissionType.Owner; } }
        /// <summary>
        /// The change stamp is always 0 and IsNull always returns false, so every instance counts
        /// as a real entry.
        /// </summary>
        public long ChangeStamp { get { return 0; } }
        public DateTime Timestamp { get { return Host.NewestDate; } }

        public void Dispose() { }

        public bool IsNull() { return false; }
    }
}
