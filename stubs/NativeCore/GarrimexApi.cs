// Stand-in for the native Garrimex::API data classes of the absent core engine, opaque (those 001 reads by field name: GarrimexApiData.cs).
// Opaque native structs keep the recorded 32-bit MSVC sizes (StructLayout Size); the stand-in pads its allocations.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Garrimex.API {
	[StructLayout(LayoutKind.Sequential, Size=56), NativeCppClass] public struct AActivityChangestamps { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct AActivityGroup { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct AActivityWall { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct AAuthHandler { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ADirectory { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ADomainHandler { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ADomainMemberHandler { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ADriveHandler { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ADrm { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct AFile { }
	[StructLayout(LayoutKind.Sequential, Size=64), NativeCppClass] public struct AFileVersion { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct AGlobalProfile { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ANetworkSentinel { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct APolicySentinel { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ARecentChanges { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ARecentsWall { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ASessionSentinel { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ASyncStateMap { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ATresor { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct ATresorHandler { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct AUserHandler { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct AVersionSentinel { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct ActivityWallStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct AuthStates {
		[StructLayout(LayoutKind.Sequential, Size=32), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=32), NativeCppClass] public struct BaseVersionNumber { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct CloudInfo { }
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct CompleteVersionNumber { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct ContactStates {
		[StructLayout(LayoutKind.Sequential, Size=56), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=48), NativeCppClass] public struct DataCenter { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct DeviceProfileStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct DiskStates {
		[StructLayout(LayoutKind.Sequential, Size=32), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct DomainDeviceStates {
		[StructLayout(LayoutKind.Sequential, Size=48), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct DomainGroupStates {
		[StructLayout(LayoutKind.Sequential, Size=48), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct DomainHandlerStates {
		[StructLayout(LayoutKind.Sequential, Size=64), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct DomainMemberStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct DriveHandlerStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct DrmStates {
		[StructLayout(LayoutKind.Sequential, Size=72), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct Gamification { }
	[StructLayout(LayoutKind.Sequential, Size=56), NativeCppClass] public struct GamificationStep { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct MessageHandlerStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct NetworkStates {
		[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass] public struct PathAttributes { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct PolicyStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=48), NativeCppClass] public struct RMSUserCredentials { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct RecentsWallStates {
		[StructLayout(LayoutKind.Sequential, Size=32), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct RmsInitStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct RoamingProfileStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct SearchResult { }
	[StructLayout(LayoutKind.Sequential, Size=128), NativeCppClass] public struct SyncStats { }
	[StructLayout(LayoutKind.Sequential, Size=72), NativeCppClass] public struct ThreadConfig { }
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct TresorHandlerStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct TresorStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=48), NativeCppClass] public struct TwoFactorOption { }
	// used as a namespace by its callers (using Garrimex.API.UpdaterStates)
	namespace UpdaterStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct UserHandlerStates {
		[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	public struct VersionStates {
		[StructLayout(LayoutKind.Sequential, Size=88), NativeCppClass] public struct Data { }
	}
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass] public struct WorkspaceConfig { }
}
