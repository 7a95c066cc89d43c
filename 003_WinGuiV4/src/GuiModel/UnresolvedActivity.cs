/*
 * Stands for a group of activity entries that could not be resolved, summarised as a count. The
 * constructor copies end date, modifier email and action from an AActivityGroup, and FilePath
 * turns the action and count into localized wall text through SmartFormat. Category is fixed to
 * File, Occurrences yields null and ChangeStamp starts at 0.
 */
using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4;

namespace WinGuiV4.GuiModel
{
    public class UnresolvedActivity : ADetailedFileActivityGroup
    {
        public string ModifierUserEmail
        {
            get;
            set;
        }

        public ActivityAction Action
        {
            get;
            set;
        }

        public ActivityCategory Category
        {
            get
            {
                return ActivityCategory.File;
            }
        }

        public int UnresolvedFileCount
        {
            get;
            private set;
        }

        /// <summary>
        /// group must be non-null; its values are copied once, so later changes to the group do not
        /// reach this object.
        /// </summary>
        public UnresolvedActivity(int unresolvedFileCount, AActivityGroup group)
        {
			this.UnresolvedFileCount = unresolvedFileCount;
            ChangeStamp = 0L;
            Timestamp = (group).EndDate;
            ModifierUserEmail = (group).ModifierUserEmail;
            Action = (group).Action;
        }

        public string FilePath
        {
            get
            {
                String decString = "";
                if (this.Category == ActivityCategory.File)
                    decString = SmartFormat.Smart.Format(Properties.Resources.ActivityWall_UnresolvedFile, UnresolvedFileCount);
                else
                    decString = SmartFormat.Smart.Format(Properties.Resources.ActivityWall_UnresolvedItem, UnresolvedFileCount);

                // Invitation and link actions all share the permission-changed prefix;
                // OwnerCreated joins its prefix without a space, and any other action returns the
                // count text alone. Example: Deleted with count 3 gives Activity_File_Deleted, a
                // space, then the formatted text for 3.
                switch (Action)
                {
                    case ActivityAction.Added:
                        return Properties.Resources.Activity_File_Added + " " + decString;
                    case ActivityAction.Edited:
                        return Properties.Resources.Activity_File_Edited + " " + decString;
                    case ActivityAction.Deleted:
                        return Properties.Resources.Activity_File_Deleted + " " + decString;
                    case ActivityAction.InvitationAccepted:
                    case ActivityAction.InvitationCanceled:
                    case ActivityAction.InvitationRejected:
                    case ActivityAction.InvitationSent:
                    case ActivityAction.LinkCreated:
                    case ActivityAction.LinkDeleted:
                        return Properties.Resources.Activity_Permission_Changed + " " + decString;
                    case ActivityAction.OwnerCreated:
						return Properties.Resources.ActivityWall_CreatedTresorGeneral + decString;
                    default:
                        return decString;
                }
            }
        }

        public long ChangeStamp
        {
            get;
            set;
        }

        public DateTime Timestamp
        {
            get;
            set;
        }

        public AActivityOccurrence[] Occurrences{
            get {
				// No per-file occurrences are kept, so callers get null rather than an empty
				// array.
				return null;
            }
        }

        public void Dispose()
        {
        }

        public bool IsNull()
        {
            return false;
        }

    }
}
