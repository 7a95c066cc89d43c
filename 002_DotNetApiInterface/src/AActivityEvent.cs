/*
 * Declares abstract read models for the activity feed. AActivityKey records when an event
 * happened, in which tresor, and at which changestamps. AActivityEvent adds the action, the object
 * and the modifying user. The file, permission, encrypted-link, invitation-link and live-link
 * subclasses add kind-specific values, mostly as From/To pairs holding the state before and after
 * the change. AActivityGroup gathers events into one array per kind. Nearly all setters are
 * protected; only AActivityEvent.Category and the group's NewestEvent and OldestEvent are publicly
 * settable.
 */
using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	public abstract class AActivityKey
	{
		public DateTime Timestamp { get; protected set; }
		public IRuntimeId TresorId { get; protected set; }
		public AActivityChangestamps Changestamps { get; protected set; }
	}

	public abstract class AActivityEvent : AActivityKey
	{
		public ActivityAction Action { get; protected set; }
		public string ObjectId { get; protected set; }
		public string ModifierFirstName { get; protected set; }
		public string ModifierLastName { get; protected set; }
		public string ModifierUserEmail { get; protected set; }
		public ActivityCategory Category { get; set; }
	}

	/// <summary>
	/// Stands alone rather than deriving from AActivityKey; its Version is ulong, while
	/// AFileActivity uses long for Version and FromVersion.
	/// </summary>
	public abstract class AFileVersion
	{
		public ActivityAction Action { get; protected set; }
		public string ModifierUserEmail { get; protected set; }
		public DateTime Timestamp { get; protected set; }
		public long Changestamp { get; protected set; }
		public ulong Version { get; protected set; }
		public string SourceFileId { get; protected set; }
	}

	/// <summary>
	/// FromVersion and Version follow the From/To pattern of the sibling classes, giving the file's
	/// version before and after the action.
	/// </summary>
	public abstract class AFileActivity : AActivityEvent
	{
		public string SourceFileId { get; protected set; }
		public string FilePath { get; protected set; }
		public string SourceFilePath { get; protected set; }
		public long Version { get; protected set; }
		public long FromVersion { get; protected set; }
	}

	public abstract class APermissionActivity : AActivityEvent
	{
		public string ObjectFirstName { get; protected set; }
		public string ObjectLastName { get; protected set; }
		public string ObjectUserEmail { get; protected set; }
		public TresorPermissionType FromPermission { get; protected set; }
		public TresorPermissionType ToPermission { get; protected set; }
		public TresorMembershipState FromMembershipState { get; protected set; }
		public TresorMembershipState ToMembershipState { get; protected set; }
	}

	/// <summary>
	/// A DateTime cannot be null, so the FromHasExpirationTime and ToHasExpirationTime flags record
	/// whether an expiration applies on each side of the change.
	/// </summary>
	public abstract class AEncryptedLinkActivity : AActivityEvent
	{
		public string SubjectFileId { get; protected set; }
		public string SubjectFilePath { get; protected set; }
		public ulong SubjectFileVersion { get; protected set; }
		public long FromDownloadLimit { get; protected set; }
		public long ToDownloadLimit { get; protected set; }
		public DateTime FromExpirationTime { get; protected set; }
		public DateTime ToExpirationTime { get; protected set; }
		public bool FromHasExpirationTime { get; protected set; }
		public bool ToHasExpirationTime { get; protected set; }
	}

	public abstract class AInvitationLinkActivity : AActivityEvent
	{
		public long FromInvitationLimit { get; protected set; }
		public long ToInvitationLimit { get; protected set; }
		
		/// <summary>
		/// Each entry is keyed by a string and pairs a constraint type with a permission type; the
		/// From and To dictionaries hold the constraint set before and after the change.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,System.Collections.Generic.KeyValuePair<InvitationLinkConstraintType,TresorPermissionType>>  FromConstraints { get; protected set; }
		public System.Collections.Generic.Dictionary<string, System.Collections.Generic.KeyValuePair<InvitationLinkConstraintType, TresorPermissionType>> ToConstraints { get; protected set; }
		
		public DateTime FromExpirationTime { get; protected set; }
		public DateTime ToExpirationTime { get; protected set; }
	}

	/// <summary>
	/// Each usage limit and expiration time is paired with a Has flag that records whether it
	/// applies, as in AEncryptedLinkActivity.
	/// </summary>
	public abstract class ALiveLinkActivity : AActivityEvent
	{
		public string SubjectFileId { get; protected set; }
		public string SubjectPath { get; protected set; }
		public bool FromHasUsageLimit { get; protected set; }
		public bool ToHasUsageLimit { get; protected set; }
		public long FromUsageLimit { get; protected set; }
		public long ToUsageLimit { get; protected set; }
		public bool FromHasExpirationTime { get; protected set; }
		public bool ToHasExpirationTime { get; protected set; }
		public DateTime FromExpirationTime { get; protected set; }
		public DateTime ToExpirationTime { get; protected set; }
		public bool HasPasswordChanged { get; protected set; }
	}

	public abstract partial class AActivityGroup
	{
		public ActivityAction Action { get; protected set; }
		public uint DifferentObjectCount { get; protected set; }
		/// <summary>
		/// One array per activity kind. NewestEvent and OldestEvent have public setters, so code
		/// outside the class hierarchy can replace them.
		/// </summary>
		public AFileActivity[] FileActivities { get; protected set; }
		public APermissionActivity[] PermissionActivities { get; protected set; }
		public AEncryptedLinkActivity[] EncryptedLinkActivities { get; protected set; }
		public AInvitationLinkActivity[] InvitationLinkActivities { get; protected set; }
		public ALiveLinkActivity[] LiveLinkActivities { get; protected set; }
		public ActivityCategory Category { get; protected set; }
		public AActivityEvent NewestEvent { get; set; }
		public AActivityEvent OldestEvent { get; set; }
		public DateTime NewestDate { get; protected set; }
		public AActivityChangestamps NewestChangestamps { get; protected set; }
		public uint Count { get; protected set; }
	}

	/// <summary>
	/// Empty abstract base with no members.
	/// </summary>
	public abstract class AActivityWallData
	{
		
	}
}
