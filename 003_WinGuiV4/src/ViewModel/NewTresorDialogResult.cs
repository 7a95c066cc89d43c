/*
 * Holds the choices made in a new-tresor dialog and logs invite metrics when it is built. The
 * constructor stores all six values, each settable only by this class or a subclass. If at least
 * one member is invited, it then logs the invite count and whether the chosen roles differ between
 * members. GetInvitingUsers later turns the member array into an email-to-role map for the caller.
 */
using System.Collections.Generic;
using System.Linq;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    public class NewTresorDialogResult
    {
        public string ChosenFolderPath { get; protected set; }
        public bool IsRmsEnabled { get; protected set; }
        public NewMemberViewModel[] NewMembers { get; protected set; }
        public string ChosenTresorName { get; protected set; }
        public bool IsDialogAccepted { get; protected set; }
        public bool IsTresorCreatedBecauseOfRmsInit { get; protected set; }

        /// <summary>
        /// Keys the map by each member's Email. ToDictionary throws ArgumentException if two
        /// members share an email, so duplicates must be removed before this is called.
        /// </summary>
        internal Dictionary<string, Roles> GetInvitingUsers()
        {
            return NewMembers.ToDictionary(
                user => user.Email,
                user => user.SelectedNewRole.Role);
        }

        public NewTresorDialogResult(
                string chosenFolderPath,
                bool isRmsEnabled,
                NewMemberViewModel[] newMembers,
                string chosenTresorName,
                bool isDialogAccepted,
                bool isTresorCreatedBecauseOfRmsInit)
        {
            ChosenFolderPath = chosenFolderPath;
            IsRmsEnabled = isRmsEnabled;
            NewMembers = newMembers;
            ChosenTresorName = chosenTresorName;
            IsDialogAccepted = isDialogAccepted;
            IsTresorCreatedBecauseOfRmsInit = isTresorCreatedBecauseOfRmsInit;

            // Any exception during logging is swallowed, including one from a null newMembers
            // array. The properties are already assigned by then, so the object is still usable.
            try
            {
                //LOG METRIC HERE
                if (newMembers.Length > 0)
                {
                    UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_NewTresor_Invite_InviteCount, newMembers.Length, false);
                    // LOG Different roles
                    bool isDifferent = false;
                    // Compares every pair (i, j) with j greater than i, and the flag stays true
                    // once set. For roles A, A, B the pair (0, 2) differs, so the result is
                    // "different". A single member forms no pair and is logged as "same".
                    for (int i = 0; i < newMembers.Length; i++)
                    {
                        for (int j = i + 1; j < newMembers.Length; j++)
                        {
                            if ((j != i) && (newMembers[i].SelectedNewRole.Role != newMembers[j].SelectedNewRole.Role))
                            {
                                isDifferent = true;
                                break;
                            }
                        }

                    }
                    // Exactly one of the two role metrics is logged for each non-empty invite
                    // list.
                    UserSessionLogger.Instance.LogMetricAlways(isDifferent ? ExtendedMetricsType.ExtendedMetrics_v2_NewTresor_Invite_RolesDiff : ExtendedMetricsType.ExtendedMetrics_v2_NewTresor_Invite_RolesSame, false);

                }

            }
            catch { }

        }
    }
}
