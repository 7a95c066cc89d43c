// Stand-in for the native Garrimex::Util classes of the absent core engine, opaque (those 001 reads by field name: GarrimexUtilData.cs).
// Opaque native structs keep the recorded 32-bit MSVC sizes (StructLayout Size); the stand-in pads its allocations.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Garrimex.Util {
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct AController { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ActivityWallNativeObject { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct CaseInsensitiveString { }
	// one pointer: 4 bytes on x86, padded here so that a 64-bit pointer is copied whole
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Connection { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct ContactNativeRecord { }
	[StructLayout(LayoutKind.Sequential, Size=32), NativeCppClass] public struct DeadlockDetectionConfig { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct DirectoryChangeArgs { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct DirectoryNativeStruct { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct EncryptedLinkMapNative { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct FSPath { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct FileActivityGroupPtr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct FileActivityPtr { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct FileChangeArgs { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct FileNativeStruct { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct InvitationLinkMapNative { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct LargeContactNativeObject { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct LargeNativeObject { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct LiveLinkMapNative { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct LiveLinkOwnerNative { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct LogConfig { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct MembershipStateMapNative { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeActivityGroupSetHandle { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeActivityWall { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeActivityWallHandle { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeActivityWallState { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeAdhocOwner { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeAdhocStateRecord { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeAuthHandle { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeAuthHandlerMap { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeAuthStateMap { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeAuthStateMapOwner { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeAuthStateRecord { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeBatchStateRecord { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeConstControllerLock { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeController { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeControllerLock { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeDirectory { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeDirectoryMapRef { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeDirectoryStateRef { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeDomainDevice { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeDomainDeviceState { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeDomainGroup { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeDomainHandle { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeDomainHandlerState { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeDomainHandlerStateRecord { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeDomainMemberHandle { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeDomainMemberState { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeDriveReadLockHandle { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeDriveSharedHandle { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeDriveStateLockHandle { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeDriveStateOwnerHandle { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeDriveWriteLockHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeDrm { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeDrmSharedHandle { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeDrmStateLockHandle { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeDrmStateRecordHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeElement { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeEncryptedLink { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeEncryptedLinkEvent { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeEncryptedLinkLock { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeEventArgs { }
	[StructLayout(LayoutKind.Sequential, Size=152), NativeCppClass] public struct NativeEventArgs2 { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeFile { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeFileMapRef { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeFileStateRef { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeGlobalProfileHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeGroupStateRecord { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeHandleRef { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeInvitationLink { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeInvitationLinkEvent { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeInvitationLinkLock { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeLockedBatchObject { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeLockedLiveLink { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeLockedObject { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeLockedTresor { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeMemberLock { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeMemberStateRecord { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeMembershipEvent { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeMembershipState { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeNetworkSentinelHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeNetworkStateRecordHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeNetworkStatesHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativePolicySentinelHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativePolicyStateRecordHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativePolicyStatesHandle { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeReadOnlyAuthHandle { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeReadOnlyUserHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeRecentsWallHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeRecentsWallStateRecordHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeRecentsWallStatesHandle { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeRoamingProfile { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeRoamingStateBase { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeRoamingStateRecord { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeRuntimeEvent { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeSentinelReadRef { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeSentinelWriteRef { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeSessionSentinelRef { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeSessionStateLockRef { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeSessionStateRef { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeStateData { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeStateRecord { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeStateRecordHandle { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NativeStateRecordRef { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeTresor { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeTresorHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeTresorHandlerHandle { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeUserHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeValidator { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeValidatorBase { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeVersionData { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct NativeVersionSentinel { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NativeVersionSentinelHandle { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeVersionSentinelLock { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeWritableAuthHandle { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct NativeWritableUserHandle { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NetworkSentinelBridge { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NetworkSentinelOwner { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NetworkSentinelReadLock { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NetworkSentinelWriteLock { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NetworkStatesConstOwner { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct NetworkStatesReadLock { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct NetworkStatesRecord { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct PathElement { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct PermissionActivityPtr { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct ProgressProvider { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct RoamingProfileNativeRecord { }
	[StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass] public struct ScopeGuard { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct SetWithEvent { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct SharedPointerBase { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct SmallContactNativeObject { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct SmallNativeObject { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct StateRecordBase { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ThumbnailMetadata { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct TransactionBridgeNative { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct TransactionNative { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct UserHandlerNativeRecord { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct VersionSentinelReadLock { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct VersionSentinelWriteLock { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct adx { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ady { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct ae {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bze { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct aem { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct ai {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsp { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct aj {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccb { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ajk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ajl { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ajm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ajn { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct ajo { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct ajp { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct ajq { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct ajr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct ak {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cik { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct aka { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct akl { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct akm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct akn { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct akq { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct akr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct aks { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct al {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ix { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct alm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct aly { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct amg { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct anp { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct anq { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct anr { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct ans { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct ant { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct anu { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct anv { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct ao {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct iu { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct aob { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct aoe { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct aqm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct aqn { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct aqo { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct aqp { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct aqr { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct aqs { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct aqt { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct aqu { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct aqv { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct aqw { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct aqx { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct aqy { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct ar {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cgs { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ard { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct arm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct at {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cbe { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ato { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct atz { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct auj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct auo { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct awd { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct awi { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct bc {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cgq { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct bd {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cbc { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct bm {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct lv { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct boe { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bov { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bow { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bpc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bpj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brg { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brh { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bri { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brl { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct brm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brn { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bro { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brp { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brq { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brv { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brx { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct brz { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsa { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsb { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsd { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bse { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsf { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsg { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsl { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bso { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bst { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsu { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsw { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bsy { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bta { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct btb { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct btc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct btd { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct btj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct btk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct btn { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bto { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct btz { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct bua { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct bub { }
	[StructLayout(LayoutKind.Sequential, Size=384), NativeCppClass] public struct buc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bud { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct buf { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bug { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bun { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct buo { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct buq { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bus { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct buu { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct buv { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct buw { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bux { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bwt { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bwu { }
	[StructLayout(LayoutKind.Sequential, Size=28), NativeCppClass] public struct bwv { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bxe { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bxh { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bxm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bxo { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bxq { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bxr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bxw { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bxx { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct byf { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct byh { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct byk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct byl { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bym { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct byn { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct byy { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bza { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bzg { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bzi { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bzl { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bzm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct bzn { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cai { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cao { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cap { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct caz { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cba { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cbp { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cby { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cce { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cci { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccn { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccq { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccs { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cct { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccu { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccv { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccw { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccx { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccy { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cdk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cdt { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ceb { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cei { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cel { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cep { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ceq { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ces { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ceu { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cew { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cex { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cey { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cez { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cfj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cfo { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cgg { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cgz { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct chb { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct chd { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct chf { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct chh { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct chi { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct chk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct chl { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct chm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cif { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cim { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cio { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cir { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cit { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ciu { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cjc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cje { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ee { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ef { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct eg { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct eh { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ei { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ej { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ek { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct en { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct eo { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct eq { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct f {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ip { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct fa { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct fi { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct fj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct fk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct fs { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct gc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct gf { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct gg { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct gr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct gt { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct gw { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct h {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct cem { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ha { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct hb { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct hc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct hm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct i {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct lj { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ia { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ic { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ig { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct j {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct byd { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct jc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct jd { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct jn { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct jo { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct jp { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct jq { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct jr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct js { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct jt { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct jx { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct k {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct lh { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ki { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct kk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct km { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct kp { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct l {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ccg { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ll { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct lm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ln { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct lo { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct lz { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ma { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mb { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct me { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mg { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mi { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ml { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mo { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mp { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mq { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mu { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mv { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mw { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mx { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct my { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct mz { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct n {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
		public struct __l2 {
			[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct buk { }
		}
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct na { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct nb { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct nc { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct nd { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ne { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct nf { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ri { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rl { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rn { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rp { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rr { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rs { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rt { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ru { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rw { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rx { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ry { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct rz { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct uj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct uk { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ul { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct um { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct un { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct uo { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct up { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct uq { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct us { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct vf { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct vg { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct vh { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct vi { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct vj { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct wg { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct wh { }
}
