// Stand-in for the native entry points that 001 reaches through the helper classes of the C++/CLI layer
// (NativeMethods, CoreManagedWrapper_manual, NativeInterop, WrapperEnums, CoreNativeWrapper.NativeConverters).
// Each forwards to the fullest function of the same job in Module1 or NativeCore.Native.
using System.Collections.Generic;
using System.Security;
using DotNetApiInterface.Enums;
using Garrimex.Util;
using NativeCore;

namespace CoreManagedWrapper
{
	internal static unsafe class NativeMethods
	{
		public static void* @new(uint size) => Module1.@new(size);
		public static void* New(uint size) => Module1.@new(size);
		public static void delete(void* p, uint size) => Module1.delete(p);
		public static void Delete(void* p, uint size) => Module1.delete(p);
		public static T* CopyConstruct<T>(T* p, T* from) where T : unmanaged => (T*)Native.Copy(p, from, sizeof(T));
		public static NativeConstControllerLock* CopyConstControllerLock(NativeConstControllerLock* p, NativeConstControllerLock* from) => CopyConstruct(p, from);
		public static NativeControllerLock* CopyControllerLock(NativeControllerLock* p, NativeControllerLock* from) => CopyConstruct(p, from);
		public static NativeEncryptedLinkLock* CopyEncryptedLinkLock(NativeEncryptedLinkLock* p, NativeEncryptedLinkLock* from) => CopyConstruct(p, from);
		public static NativeInvitationLinkLock* CopyInvitationLinkLock(NativeInvitationLinkLock* p, NativeInvitationLinkLock* from) => CopyConstruct(p, from);
		public static NativeMemberLock* CopyMemberLock(NativeMemberLock* p, NativeMemberLock* from) => CopyConstruct(p, from);

		public static bool IsInTransaction(StateRecordBase* a) => Module1.StateRecord_IsInTransaction(a);
		public static double GetProgress(StateRecordBase* a) => Module1.StateRecord_Progress(a);
		public static void StartAllTransactions(StateRecordBase* a) => Module1.StateRecord_StartAllTransactions(a);
		public static void StopCurrentTransaction(StateRecordBase* a) => Module1.StateRecord_StopCurrentTransaction(a);
		public static void StopAllTransactions(StateRecordBase* a) => Module1.StateRecord_StopAllTransactions(a);
		public static void AddProgressProviderParentToCurrentTransaction(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_AddProgressProviderParentToCurrentTransaction(a, b);
		public static void AddProgressProviderParentToAllTransactions(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_AddProgressProviderParentToAllTransactions(a, b);
		public static void RemoveProgressProviderParentFromCurrentTransaction(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_RemoveProgressProviderParentFromCurrentTransaction(a, b);
		public static void RemoveProgressProviderParentFromAllTransactions(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_RemoveProgressProviderParentFromAllTransactions(a, b);
		public static bool CanCurrentTransactionRun(StateRecordBase* a) => Module1.StateRecord_CanCurrentTransactionRun(a);
		public static bool CanAllTransactionsRun(StateRecordBase* a) => Module1.StateRecord_CanAllTransactionsRun(a);
		public static bool StateRecordIsInTransaction(StateRecordBase* a) => Module1.StateRecord_IsInTransaction(a);
		public static double StateRecordProgress(StateRecordBase* a) => Module1.StateRecord_Progress(a);
		public static void StateRecordStartAllTransactions(StateRecordBase* a) => Module1.StateRecord_StartAllTransactions(a);
		public static void StateRecordStopCurrentTransaction(StateRecordBase* a) => Module1.StateRecord_StopCurrentTransaction(a);
		public static void StateRecordStopAllTransactions(StateRecordBase* a) => Module1.StateRecord_StopAllTransactions(a);
		public static void StateRecordAddProgressParentToCurrent(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_AddProgressProviderParentToCurrentTransaction(a, b);
		public static void StateRecordAddProgressParentToAll(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_AddProgressProviderParentToAllTransactions(a, b);
		public static void StateRecordRemoveProgressParentFromCurrent(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_RemoveProgressProviderParentFromCurrentTransaction(a, b);
		public static void StateRecordRemoveProgressParentFromAll(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_RemoveProgressProviderParentFromAllTransactions(a, b);
		public static bool StateRecordCanCurrentTransactionRun(StateRecordBase* a) => Module1.StateRecord_CanCurrentTransactionRun(a);
		public static bool StateRecordCanAllTransactionsRun(StateRecordBase* a) => Module1.StateRecord_CanAllTransactionsRun(a);

		public static T[] ToManagedArray<T>(std.vector<T>* a) where T : unmanaged => Native.ToArray<T>(a);
		public static RoamingProfileState GetState(NativeRoamingStateBase* a) => Offline.Result<RoamingProfileState>();
		public static RoamingProfileState GetLastStableState(NativeRoamingStateBase* a) => Offline.Result<RoamingProfileState>();
		public static bool IsInState(NativeRoamingStateBase* a, RoamingProfileState b) => GetState(a) == b;
		public static std.vector<RoamingProfileState>* GetTransactionStates(NativeRoamingStateBase* a) => Offline.States<RoamingProfileState>();
		public static UserHandlerState GetState(UserHandlerNativeRecord* a) => Offline.Result<UserHandlerState>();
		public static UserHandlerState GetLastStableState(UserHandlerNativeRecord* a) => Offline.Result<UserHandlerState>();
		public static bool IsInState(UserHandlerNativeRecord* a, UserHandlerState b) => GetState(a) == b;
		public static std.vector<UserHandlerState>* GetTransactionStates(UserHandlerNativeRecord* a) => Offline.States<UserHandlerState>();
		public static ContactState GetState(ContactNativeRecord* a) => Offline.Result<ContactState>();
		public static ContactState GetLastStableState(ContactNativeRecord* a) => Offline.Result<ContactState>();
		public static bool IsInState(ContactNativeRecord* a, ContactState b) => GetState(a) == b;
		public static std.vector<ContactState>* GetTransactionStates(ContactNativeRecord* a) => Offline.States<ContactState>();

		public static LinkState[] ToLinkStateArray(std.vector<LinkState>* a) => Native.ToArray<LinkState>(a);
		public static LinkState EncryptedLinkGetState(NativeEncryptedLinkEvent* a) => Offline.Result<LinkState>();
		public static LinkState EncryptedLinkLastStableState(NativeEncryptedLinkEvent* a) => Offline.Result<LinkState>();
		public static bool EncryptedLinkIsInState(NativeEncryptedLinkEvent* a, LinkState b) => EncryptedLinkGetState(a) == b;
		public static std.vector<LinkState>* EncryptedLinkTransactionStates(NativeEncryptedLinkEvent* a) => Offline.States<LinkState>();
		public static LinkState InvitationLinkGetState(NativeInvitationLinkEvent* a) => Offline.Result<LinkState>();
		public static LinkState InvitationLinkLastStableState(NativeInvitationLinkEvent* a) => Offline.Result<LinkState>();
		public static bool InvitationLinkIsInState(NativeInvitationLinkEvent* a, LinkState b) => InvitationLinkGetState(a) == b;
		public static std.vector<LinkState>* InvitationLinkTransactionStates(NativeInvitationLinkEvent* a) => Offline.States<LinkState>();
		public static TresorMembershipState[] ToMembershipStateArray(std.vector<TresorMembershipState>* a) => Native.ToArray<TresorMembershipState>(a);
		public static TresorMembershipState MemberGetState(NativeMembershipEvent* a) => Offline.Result<TresorMembershipState>();
		public static TresorMembershipState MemberLastStableState(NativeMembershipEvent* a) => Offline.Result<TresorMembershipState>();
		public static bool MemberIsInState(NativeMembershipEvent* a, TresorMembershipState b) => MemberGetState(a) == b;
		public static std.vector<TresorMembershipState>* MemberTransactionStates(NativeMembershipEvent* a) => Offline.States<TresorMembershipState>();
		public static TresorState[] ToTresorStateArray(std.vector<TresorState>* a) => Native.ToArray<TresorState>(a);
		public static TresorState TresorGetState(NativeStateRecord* a) => Offline.Result<TresorState>();
		public static TresorState TresorLastStableState(NativeStateRecord* a) => Offline.Result<TresorState>();
		public static bool TresorIsInState(NativeStateRecord* a, TresorState b) => TresorGetState(a) == b;
		public static std.vector<TresorState>* TresorTransactionStates(NativeStateRecord* a) => Offline.States<TresorState>();
	}

	internal static unsafe class CoreManagedWrapper_manual
	{
		public static class MemoryManagerDelegatesHolder
		{
			public static void* UnmanagedNewDel(uint size) => Module1.@new(size);
			public static void UnmanagedDeleteDel(void* p, uint size) => Module1.delete(p);
		}

		public static class NativeConvertersHolder
		{
			// std::map<ServerRole, bool>: the stand-in core has no connection to report
			public static Dictionary<DotNetApiInterface.Enums.ServerRole, bool> ToManagedConnectionStatus(std.NativeConnectionStatus* a) => new Dictionary<DotNetApiInterface.Enums.ServerRole, bool>();
			public static System.TimeSpan ToManagedTimeSpan(Garrimex.Util.TimeSpan* a) => Module1.ToManagedTimeSpan(a);
		}

		public static class SharedPointerHolder
		{
			public static bool EqualsNull(SharedPointerBase* a, int b) => Native.IsNull(a);
		}

		public static class VersionSentinelReadLockConstructorHolder { public static VersionSentinelReadLock* Create(VersionSentinelReadLock* p, VersionSentinelReadLock* from) => NativeMethods.CopyConstruct(p, from); }
		public static class VersionSentinelWriteLockConstructorHolder { public static VersionSentinelWriteLock* Create(VersionSentinelWriteLock* p, VersionSentinelWriteLock* from) => NativeMethods.CopyConstruct(p, from); }
		public static class NetworkSentinelBridgeConstructorHolder { public static NetworkSentinelBridge* Create(NetworkSentinelBridge* p, NetworkSentinelBridge* from) => NativeMethods.CopyConstruct(p, from); }
		public static class NetworkSentinelOwnerConstructorHolder { public static NetworkSentinelOwner* Create(NetworkSentinelOwner* p, NetworkSentinelOwner* from) => NativeMethods.CopyConstruct(p, from); }
		public static class NetworkSentinelReadLockConstructorHolder { public static NetworkSentinelReadLock* Create(NetworkSentinelReadLock* p, NetworkSentinelReadLock* from) => NativeMethods.CopyConstruct(p, from); }
		public static class NetworkSentinelWriteLockConstructorHolder { public static NetworkSentinelWriteLock* Create(NetworkSentinelWriteLock* p, NetworkSentinelWriteLock* from) => NativeMethods.CopyConstruct(p, from); }
		public static class NetworkStatesConstOwnerConstructorHolder { public static NetworkStatesConstOwner* Create(NetworkStatesConstOwner* p, NetworkStatesConstOwner* from) => NativeMethods.CopyConstruct(p, from); }
		public static class NetworkStatesReadLockConstructorHolder { public static NetworkStatesReadLock* Create(NetworkStatesReadLock* p, NetworkStatesReadLock* from) => NativeMethods.CopyConstruct(p, from); }

		public static class StateRecordImplStaticWrapperHolder
		{
			public static bool IsInTransaction(StateRecordBase* a) => Module1.StateRecord_IsInTransaction(a);
			public static double GetProgress(StateRecordBase* a) => Module1.StateRecord_Progress(a);
			public static void StartAllTransactions(StateRecordBase* a) => Module1.StateRecord_StartAllTransactions(a);
			public static void StopCurrentTransaction(StateRecordBase* a) => Module1.StateRecord_StopCurrentTransaction(a);
			public static void StopAllTransactions(StateRecordBase* a) => Module1.StateRecord_StopAllTransactions(a);
			public static void AddProgressProviderParentToCurrentTransaction(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_AddProgressProviderParentToCurrentTransaction(a, b);
			public static void AddProgressProviderParentToAllTransactions(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_AddProgressProviderParentToAllTransactions(a, b);
			public static void RemoveProgressProviderParentFromCurrentTransaction(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_RemoveProgressProviderParentFromCurrentTransaction(a, b);
			public static void RemoveProgressProviderParentFromAllTransactions(StateRecordBase* a, ProgressProvider* b) => Module1.StateRecord_RemoveProgressProviderParentFromAllTransactions(a, b);
			public static bool CanCurrentTransactionRun(StateRecordBase* a) => Module1.StateRecord_CanCurrentTransactionRun(a);
			public static bool CanAllTransactionsRun(StateRecordBase* a) => Module1.StateRecord_CanAllTransactionsRun(a);
			public static NetworkState GetState(NetworkStatesRecord* a) => Offline.Result<NetworkState>();
			public static NetworkState GetLastStableState(NetworkStatesRecord* a) => Offline.Result<NetworkState>();
			public static bool IsInState(NetworkStatesRecord* a, NetworkState b) => GetState(a) == b;
			public static std.vector<NetworkState>* GetCurrTranStates(NetworkStatesRecord* a) => Offline.States<NetworkState>();
		}
	}

	internal static unsafe class WrapperEnums
	{
		public static NetworkState[] NetworkStateVectStr(std.vector<NetworkState>* a) => Native.ToArray<NetworkState>(a);
	}

	internal static unsafe class NativeInterop
	{
		public static string ToManagedString(std.StringData* a) => Native.ReadString((std.fp*)a);
	}
}

namespace CoreNativeWrapper
{
	internal static unsafe class NativeConverters
	{
		public static class NativeToManagedConverter
		{
			public static std.fp* ToString(std.fp* a) => a;
			public static System.Security.SecureString ToString(Garrimex.Util.fv* a) => Module1.gzp(a);
			public static System.DateTime ToDateTime(Garrimex.Util.DateTime* a) => Module1.gzw(a);
			public static std.fp* ToPathString(RelPath* a) => Module1.knh(a);
			public static Garrimex.Util.PathType ToPathType(RelPath* a) => (Garrimex.Util.PathType)Native.PathKind(a);
			// std::map of the link's constraints: the stand-in core never fills one
			public static IDictionary<string, KeyValuePair<InvitationLinkConstraintType, TresorPermissionType>> ToListString(std.bpo* a) => new Dictionary<string, KeyValuePair<InvitationLinkConstraintType, TresorPermissionType>>();
		}
	}
}
