/*
 * State enums for the records exposed through IStateRecord. Most subsystems come in pairs: a
 * Stable enum for resting states and an Unstable enum for work in progress. Every Stable enum
 * starts at 1, so a default-initialized Stable field holds 0, which none of them names. Every
 * Unstable enum starts at 1 as well, except AuthStateUnstable. The byte-backed enums are
 * standalone settings. LocalProfileOperation and TresorOperation use power-of-two values so they
 * can be combined bitwise.
 */
using System;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.Interfaces;
using DotNetApiInterface.Native;
using DotNetApiInterface.Structs;
using SHA_256 = DotNetApiInterface.Struct256;

namespace DotNetApiInterface.Enums {
	public enum AdhocDirectoryStable : uint {
		Idle = 1,
		Finished = 2
	}

	public enum AdhocDirectoryUnstable : uint {
		Downloading = 1,
		Uploading = 2,
		Deleting = 3,
		AddingToParentDirectory = 4
	}

	public enum AdhocFileStable : uint {
		Idle = 1,
		Finished = 2
	}

	public enum AdhocFileUnstable : uint {
		DownloadingHeader = 1,
		Downloading = 2,
		Uploading = 3,
		Deleting = 4,
		AddingToParentDirectory = 5
	}

	public enum AuthStateStable : uint {
		Idle = 1,
		TwoFactorResponseRequired = 2,
		DeviceRegistrationRequired = 3
	}

	/// <summary>
	/// Numbering starts at 0, so default(AuthStateUnstable) is LoggingInAutomatically rather than
	/// an unnamed value.
	/// </summary>
	public enum AuthStateUnstable : uint {
		LoggingInAutomatically = 0,
		LoggingInWithPasswordLocally = 1,
		LoggingInWithPasscode = 2,
		Registering = 3,
		ChangingPassword = 4,
		AuthenticatingWithPassword = 5,
		SelectingTwoFactor = 6,
		AuthenticatingWithTwoFactor = 7,
		AuthSessionAcquired = 8,
		GettingRoamingProfile = 9,
		ResendingVerificationEmail = 10,
		SendingVerificationCode = 11,
		RegisteringDevice = 12,
		DeviceCertAcquired = 13,
		GettingLoginToken = 14,
		RequestingDeletion = 15,
		ResettingLoginSecret = 16,
		UnlinkingDevice = 17,
		LoggingOut = 18,
		ForgettingAuthSession = 19,
		RefreshingCloudInfo = 20,
		GettingLoginUrl = 21,
		ReplyingToDomainInvitation = 22
	}

	public enum ChangingUserStable : uint {
		Scheduled = 1,
		Changed = 2,
		ChangeFailed = 3
	}

	public enum ChangingUserUnstable : uint {
		Changing = 1
	}

	/// <summary>
	/// Byte-backed with Inherit at 0, so an unassigned field reads as Inherit.
	/// </summary>
	public enum DeleteStrategy : byte {
		Inherit = 0,
		DoNotDelete = 1,
		CanDelete = 2
	}

	public enum DeviceProfileStateStable : uint {
		Idle = 1,
		DeviceUnlinked = 2,
		DeviceExpired = 3
	}

	public enum DeviceProfileStateUnstable : uint {
		Busy = 1
	}

	/// <summary>
	/// The names overlap with FileStable but the numbers do not. PushInQueue is 2 here and 3 there,
	/// and PullDescendingInQueue is 7 here and 9 there, so convert between the two by name, never
	/// by casting.
	/// </summary>
	public enum DirectoryStable : uint {
		InPullHintPool = 1,
		PushInQueue = 2,
		PullInQueue = 3,
		Finished = 4,
		FinishedWithError = 5,
		InPushHintPool = 6,
		PullDescendingInQueue = 7,
		PushDescendingInQueue = 8
	}

	/// <summary>
	/// The names overlap with FileUnstable but the numbers differ. Downloading is 3 here and 2
	/// there, and Uploading is 10 here and 3 there.
	/// </summary>
	public enum DirectoryUnstable : uint {
		PushDescending = 1,
		PullDescending = 2,
		Downloading = 3,
		CreatingDirsIfNeeded = 4,
		DeletingOldItems = 5,
		DeletingLocally = 6,
		PushCreatingLunchbags = 7,
		PullCreatingLunchbags = 8,
		AddingAndDeletingChildren = 9,
		Uploading = 10,
		AddingToParentDirectory = 11,
		DeletingFromCloud = 12,
		JustMovedFromInPushHintPool = 13,
		JustMovedFromInPullHintPool = 14
	}

	/// <summary>
	/// UploadInQueue and DownloadInQueue exist only for files and take 7 and 8, which pushes the
	/// descending-queue states to 9 and 10.
	/// </summary>
	public enum FileStable : uint {
		InPullHintPool = 1,
		PullInQueue = 2,
		PushInQueue = 3,
		Finished = 4,
		FinishedWithError = 5,
		InPushHintPool = 6,
		UploadInQueue = 7,
		DownloadInQueue = 8,
		PullDescendingInQueue = 9,
		PushDescendingInQueue = 10
	}

	/// <summary>
	/// JustMovedFromInPullHintPool and JustMovedFromInPushHintPool are 13 and 14 here but swapped
	/// relative to DirectoryUnstable, which has push at 13 and pull at 14.
	/// </summary>
	public enum FileUnstable : uint {
		DownloadingHeader = 1,
		Downloading = 2,
		Uploading = 3,
		Moving = 4,
		DeletingLocally = 5,
		DeletingFromCloud = 6,
		PullCheckingLocalStatus = 7,
		PushCheckingLocalStatus = 8,
		PullDescending = 9,
		PushDescending = 10,
		AddingToParentDirectory = 11,
		RmsEncrypting = 12,
		JustMovedFromInPullHintPool = 13,
		JustMovedFromInPushHintPool = 14
	}

	/// <summary>
	/// Each value is a single bit and Nothing is 0. For example, Mount|Unmount is 3, and masking
	/// that with Relocate (4) gives 0.
	/// </summary>
	public enum LocalProfileOperation : uint {
		Nothing = 0,
		Mount = 1,
		Unmount = 2,
		Relocate = 4,
		Remount = 8
	}

	public enum LocalStateStable : uint {
		Unmounted = 1,
		Mounted = 2,
		MountedWithError = 3
	}

	public enum LocalStateUnstable : uint {
		Mounting = 1,
		Unmounting = 2
	}

	public enum MessageHandlerStable : uint {
		Idle = 1
	}

	public enum MessageHandlerUnstable : uint {
		DownloadingMessages = 1,
		HandlingMessages = 2,
		ProcessingMessage = 3
	}

	/// <summary>
	/// Defines only stable states, with no Unstable counterpart.
	/// </summary>
	public enum NetworkStateStable : uint {
		Good = 1,
		Degraded = 2,
		Lost = 3
	}

	public enum PendingTresorStable : uint {
		InvitationReceived = 1,
		InvitationAccepted = 2,
		InvitationHandshakeDone = 3,
		InvitationDeclined = 4,
		InvitationTimedOut = 5
	}

	public enum PendingUserStable : uint {
		Scheduled = 1,
		AddingUserScheduled = 2,
		TimedOut = 3,
		Declined = 4,
		UserAdded = 5,
		AddingUserFailed = 6
	}

	public enum PendingUserUnstable : uint {
		AddingUser = 1
	}

	public enum PolicyStateStable : uint {
		Normal = 1,
		ClientIpAddressIsBlocked = 2,
		ClientLocationIsBlocked = 3,
		ClientPlatformIsForbidden = 4,
		UserIsDisabled = 5,
		ReloginWithPasswordIsRequired = 6,
		MustSetupTwoFactor = 7
	}

	public enum RmsInitStateStable : uint {
		NotInited = 1,
		Inited = 2
	}

	public enum RmsInitStateUnstable : uint {
		DownloadingInstaller = 1,
		RunningInstaller = 2,
		CreatingRmsCredentials = 3,
		BootstrappingOffice = 4,
		CheckingOffice = 5,
		CheckingRmsEncryption = 6,
		LoggingOut = 7
	}

	/// <summary>
	/// Byte-backed, so a default value is the member at 0.
	/// </summary>
	public enum ServerType : byte {
		Zenlavo = 0,
		Memory = 1
	}

	public enum SessionStateStable : uint {
		InSession = 1,
		OutSession = 2
	}

	public enum SessionStateUnstable : uint {
		RetrievingLoginToken = 1,
		RetrievingSessionId = 2
	}

	/// <summary>
	/// Each step widens the set of shares included. 0 covers only valid shares, 1 adds expired or
	/// exceeded ones, and 2 also adds revoked ones.
	/// </summary>
	public enum ShareStatus : byte {
		OnlyValidShares = 0,
		ValidAndExpiredExceededShares = 1,
		ValidExpiredExceededAndRevokedShares = 2
	}

	/// <summary>
	/// Byte-backed, so a default value reads as ValidShareExists, while NotShared is 3.
	/// </summary>
	public enum SharedFileStatus : byte {
		ValidShareExists = 0,
		OnlyExpiredOrRevokedShareExists = 1,
		OnlyRevokedShareExists = 2,
		NotShared = 3
	}

	public enum SyncStable : uint {
		Idle = 1,
		Syncing = 2,
		Indexing = 3,
		Waiting = 4,
		Resolving = 5,
		CheckingForChanges = 6,
		ReloadingFilters = 7
	}

	/// <summary>
	/// A flag set where each operation is one bit. For example, ScheduleRemoveUser|InviteUser is
	/// 4|16 = 20, and testing (value &amp; 16) != 0 detects InviteUser.
	/// </summary>
	public enum TresorOperation : uint {
		Nothing = 0U,
		Refresh = 1U,
		GetChild = 2U,
		ScheduleRemoveUser = 4U,
		ScheduleChangeUserPermission = 8U,
		InviteUser = 16U,
		GetMyPermission = 32U,
		GetFullUserList = 64U,
		GetReadyUserList = 128U,
		GetTresorOwner = 256U,
		Leave = 512U
	}

	/// <summary>
	/// Starts at 1 like the other Stable enums, so 0 names no tresor state.
	/// </summary>
	public enum TresorStable : uint {
		Unloaded = 1,
		NotCreated = 2,
		Loaded = 3,
		FiredOrDeleted = 4,
		Broken = 5,
		Erased = 6
	}

	public enum TresorUnstable : uint {
		Creating = 1,
		Leaving = 2,
		Deleting = 3,
		Downloading = 4,
		Refreshing = 5,
		PermissionChanging = 6,
		Initializing = 7,
		MaintainingPermissionConsistency = 8
	}

	public enum UpdaterStateStable : uint {
		Idle = 1
	}

	public enum UpdaterStateUnstable : uint {
		Checking = 1,
		Downloading = 2,
		RemovingOldUpdates = 3
	}

	/// <summary>
	/// Unknown is 1, not 0, so a default-initialized field is distinct from Unknown.
	/// </summary>
	public enum VersionStateStable : uint {
		Unknown = 1,
		Supported = 2,
		Deprecated = 3,
		Unsupported = 4
	}

	public enum VersionStateUnstable : uint {
		Loading = 1,
		Saving = 2
	}

}
