using System;
using System.Collections.Generic;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	/// <summary>
	/// Most CloudInfo limits come as Actual and Maximum pairs of ulong, such as storage bytes,
	/// tresor count and periodic Live Link traffic. The seat counts are uint. Remaining quota is
	/// Maximum minus Actual, and Actual is not guaranteed to stay below Maximum. In an unchecked
	/// context, Maximum 1000 with Actual 1200 wraps to 18446744073709551416. A checked context
	/// throws OverflowException instead. Compare the two values before subtracting. The limits that
	/// are times use TimeSpan, so they are spans measured from creation, not fixed dates. Only a
	/// few CloudInfo members have public setters: FailedPaymentAmount, FailedPaymentCurrency,
	/// FailedPaymentCancellation, DomainStatus and DomainRecoveryCertId. A caller can change these
	/// locally. DataCenters and ABTests are string-keyed dictionaries, so reading a missing key
	/// with the indexer throws KeyNotFoundException. DomainPendingUserInvitations is a SortedSet,
	/// so duplicate emails collapse into one entry and enumeration follows the set's comparer.
	/// </summary>
	public abstract class AUserHandlerData
	{
		/// <summary>
		/// [Return only]
		/// The various pieces of information about the user's user profile.
		/// </summary>
		public CloudInfo CloudInfo { get; protected set; }
	}
	
	/// <summary>
	/// General pieces of information about a user.
	/// </summary>
	public abstract class AUserInfo
	{
		/// <summary>
		/// [Return only]
		/// The primary email address of the user.
		/// </summary>
		public string UserEmail { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The first name of the user.
		/// </summary>
		public string UserFirstName { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The last name of the user.
		/// </summary>
		public string UserLastName { get; protected set; }
	}
	
	/// <summary>
	/// A data center structure, contains information about name and status.
	/// </summary>
	public abstract class DataCenter
	{
		/// <summary>
		/// [Return only]
		/// The name of the datacenter.
		/// </summary>
		public string Name { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The status of the datacenter.
		/// </summary>
		public DataCenterStatus Status { get; protected set; }
	}
	
	/// <summary>
	/// A descriptor for a gamification campaign.
	/// </summary> 
	public abstract class Gamification
	{
		/// <summary>
		/// [Return only]
		/// The internal identifier of the campaign.
		/// </summary>
		public GamificationCampaign Campaign { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The storage bonus which can be obtained by the campaign.
		/// </summary>
		public ulong BonusSize { get; protected set; }

		/// <summary>
		/// [Return only]
		/// All individual steps to be completed in the campaign.
		/// </summary>
		public GamificationStep[] Steps { get; protected set; }
	}
	
	/// <summary>
	/// A step within a gamification campaign.
	/// </summary>
	public abstract class GamificationStep
	{
		/// <summary>
		/// [Return only]
		/// The event that needs to take place for the step to become completed.
		/// </summary>
		public GamificationEvent Event { get; protected set; }

		/// <summary>
		/// [Return only]
		/// An event-dependent value.
		/// </summary>
		public string Value { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if completed.
		/// </summary>
		public bool Done { get; protected set; }
	}
	
	/// <summary>
	/// Information about a user's subscription, limits and domain membership.
	/// </summary>
	public abstract class CloudInfo
	{
		/// <summary>
		/// [Return only]
		/// A descriptive message about the subscription.
		/// </summary>
		public string SubscriptionInfo { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The expiration date of the credit card.
		/// </summary>
		public DateTime CreditCardExpiration { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The number of failed payments.
		/// </summary>
		public uint FailedPaymentCount { get; protected set; }

		/// <summary>
		/// [Getter and Setter]
		/// The amount of money missing for the payment to be successful.
		/// </summary>
		public double FailedPaymentAmount{ get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// The currency of the amount that could not be invoiced to the customer.
		/// </summary>
		public string FailedPaymentCurrency{ get; set; }

		/// <summary>
		/// [Getter and Setter]
		/// If payment was not successful and not compensated, this yields the date when the cancellation is performed.
		/// </summary>
		public DateTime FailedPaymentCancellation{ get; set; }

		/// <summary>
		/// [Return only]
		/// If true, we can expect RMS to function.
		/// </summary>
		public bool IsRmsEnabled { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The maximum number of devices simultaneously registered for a user.
		/// </summary>
		public ulong MaximumDeviceCount { get; protected set; }

		/// <summary>
		/// [Return only]
		/// How many bytes of storage the user currently uses.
		/// </summary>
		public ulong ActualStorageBytes { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The total storage in byte for all tresors a person may create.
		/// </summary>
		public ulong MaximumStorageBytes { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// How many tresors the user currently owns.
		/// </summary>
		public ulong ActualTresorCount { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// Maximum amount of tresors a user can create.
		/// </summary>
		public ulong MaximumTresorCount { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The maximum number of people any tresor of the user can be shared with.
		/// </summary>
		public ulong MaximumTresorMemberCount { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The maximum allowed file size.
		/// </summary>
		public ulong MaximumFileSize { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The maximum allowed tresor size.
		/// </summary>
		public ulong MaximumTresorSize { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The number of previous file versions that can be reverted to per file.
		/// </summary>
		public ulong MaximumPreviousFileVersions { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The time the history may go back.
		/// </summary>
		public TimeSpan MaximumHistoryInterval { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if a user other than a manager (a kind of Tresor-user-role) may invite other people.
		/// </summary>
		public bool CanInviteOtherThanManager { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The maximum time a Live Link can be usable for after creation.
		/// </summary>
		public TimeSpan MaximumLiveLinkExpirationTime { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The maximum file size which a user may send over a Live Link.
		/// </summary>
		public ulong MaximumLiveLinkFileSize { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The maximum number of downloads of a Live Link.
		/// </summary>
		public ulong MaximumLiveLinkDownloadLimit { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The maximum time an invitation link can be usable for after creation.
		/// </summary>
		public TimeSpan MaximumInvitationLinkExpirationTime { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The maximum number of times a member can be invited via a single Invitation Link.
		/// </summary>
		public ulong MaximumInvitationLinkInvitationLimit { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The number of Live Link creations in the current period.
		/// </summary>
		public ulong ActualPeriodicLiveLinkCreationCount { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The maximum number of Live Links a user may create within a period.
		/// </summary>
		public ulong MaximumPeriodicLiveLinkCreationCount { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The outgoing volume of Live Links in the current period.
		/// </summary>
		public ulong ActualPeriodicLiveLinkDownloadTraffic { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The allowed outgoing volume of Live Links within a period.
		/// </summary>
		public ulong MaximumPeriodicLiveLinkDownloadTraffic { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The number of Live Link downloads in the current period.
		/// </summary>
		public ulong ActualPeriodicLiveLinkDownloadCount { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The allowed number of Live Link downloads within a period.
		/// </summary>
		public ulong MaximumPeriodicLiveLinkDownloadCount { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// True if Live Links may be protected with a password.
		/// </summary>
		public bool IsPasswordProtectedLinkEnabled { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if unlimited links are enabled.
		/// </summary>
		public bool IsUnlimitedLinkEnabled { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// The preferred language code of a user.
		/// </summary>
		public string LanguageCode { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// A user's enrollment id.
		/// </summary>
		public string DomainUserId { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The id of the domain the user is enrolled in.
		/// </summary>
		public string DomainId { get; protected set; }

		/// <summary>
		/// [Return only]
		/// If a user is enrolled in a domain, this will show that company's name.
		/// </summary>
		public string DomainName { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The first name of the domain admin who invited the user.
		/// </summary>
		public string DomainInviterFirstName { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The last name of the domain admin who invited the user.
		/// </summary>
		public string DomainInviterLastName { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The email address of the domain admin who invited the user.
		/// </summary>
		public string DomainInviterEmail { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The id of a user's domain membership.
		/// </summary>
		public string DomainMembershipId { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Group name of a user's membership.
		/// </summary>
		public string DomainGroupName { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The number of seats available at all in the domain.
		/// </summary>
		public uint DomainSeatCount { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The number of occupied domain seats.
		/// </summary>
		public uint DomainAssignedSeatCount { get; protected set; }

		/// <summary>
		/// [Getter and Setter]
		/// The status of a user's domain membership.
		/// </summary>
		public DomainStatus DomainStatus { get; set; }

		/// <summary>
		/// [Return only]
		/// True if a user is an Admin.
		/// </summary>
		public bool IsAdmin { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if a user is a Co-Admin.
		/// </summary>
		public bool IsCoAdmin { get; protected set; }

		/// <summary>
		/// [Return only]
		/// True if a user is a Recovery-Admin.
		/// </summary>
		public bool IsRecoveryAdmin { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Emails of pending domain user invitations.
		/// </summary>
		public SortedSet<string> DomainPendingUserInvitations { get; protected set; }

		/// <summary>
		/// [Getter and Setter]
		/// Certificate identifier used for domain recovery.
		/// </summary>
		public string DomainRecoveryCertId { get; set; }
		
		/// <summary>
		/// [Return only]
		/// The set of active gamification campaigns.
		/// </summary>
		public Gamification[] GamificationCampaigns { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// If not, no Live Links may be created at all.
		/// </summary>
		public bool IsAllowedToCreateLiveLinks { get; protected set; }

		/// <summary>
		/// [Return only]
		/// If not, no new Tresors may be created at all.
		/// </summary>
		public bool IsAllowedToCreateTresors { get; protected set; }

		/// <summary>
		/// [Return only]
		/// If not, no synchronization may be performed.
		/// </summary>
		public bool IsAllowedToSyncTresors { get; protected set; }

		/// <summary>
		/// [Return only]
		/// If not, the RememberMe function may not be used.
		/// </summary>
		public bool IsAllowedToUseRememberMe { get; protected set; }

		/// <summary>
		/// [Return only]
		/// The tresor sharing mode of the user.
		/// </summary>
		public TresorSharingMode TresorSharingMode { get; protected set; }
		
		/// <summary>
		/// [Return only]
		/// All available datacenters.
		/// </summary>
		public IDictionary<string, DataCenter> DataCenters { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Nps survey status
		/// </summary>
		public NpsStatus NpsStatus { get; protected set; }

		/// <summary>
		/// [Return only]
		/// Id promotion
		/// </summary>
		public string PromotionId { get; protected set; }

		/// <summary>
		/// [Return only]
		/// All A/B-tests which the currently logged in user is subscribed to.
		/// </summary>
		public IDictionary<string, string> ABTests { get; protected set; }

	}
}
