/*
 * Carries the user's choices from the new-tresor dialog: folder path, tresor name, RMS flag,
 * members to invite with their role, selective-sync settings and whether the dialog was accepted.
 * The constructor sets every value once; most setters are protected, but InvitingRole and
 * SelectiveSyncConfig can also be set publicly. Building an instance with at least one member also
 * logs an invite-count metric.
 */
using System.Collections.Generic;
using System.Linq;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
  public class NewTresorDialogResult_OLD
  {
    public string ChosenFolderPath { get; protected set; }
    public bool IsRmsEnabled { get; protected set; }
    public NewMemberViewModel[] NewMembers { get; protected set; }
    public string ChosenTresorName { get; protected set; }
    public bool IsDialogAccepted { get; protected set; }
    public bool IsTresorCreatedBecauseOfRmsInit { get; protected set; }
    public IDictionary<string, KeyValuePair<bool, bool>> SelectiveSyncConfig { get; set; }
    
    /// <summary>
    /// Projects each new member to its Email; a null member array gives an empty list rather than
    /// null, so callers can iterate without checking.
    /// </summary>
    internal List<string> GetInvitingUsers()
    {
      if (NewMembers != null)
      {
        return NewMembers.Select(user => user.Email).ToList();
      }

      return new List<string>();
    }

    public Roles InvitingRole { get; set; }

    public NewTresorDialogResult_OLD(string chosenFolderPath, bool isRmsEnabled, NewMemberViewModel[] newMembers, string chosenTresorName, bool isDialogAccepted, bool isTresorCreatedBecauseOfRmsInit, Roles invitingRole, IDictionary<string, KeyValuePair<bool, bool>> selSyncConf)
    {
      InvitingRole = invitingRole;
      ChosenFolderPath = chosenFolderPath;
      IsRmsEnabled = isRmsEnabled;
      NewMembers = newMembers;
      ChosenTresorName = chosenTresorName;
      IsDialogAccepted = isDialogAccepted;
      IsTresorCreatedBecauseOfRmsInit = isTresorCreatedBecauseOfRmsInit;
      SelectiveSyncConfig = selSyncConf;

      // Logging is best-effort: any exception, including one from reading Length on a null
      // newMembers array, is swallowed so the result is still built.
      try
      {
        // Only non-empty invitations are counted; for example, three members logs the value 3.
        if ( newMembers.Length > 0 )
        {
          UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_NewTresor_Invite_InviteCount, newMembers.Length, false);
        }
      }
      catch {}
    }
  }
}
