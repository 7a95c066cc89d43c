// Stand-in for the absent core engine's accessors behind 001's wrappers: the read and write locks of a shared owner,
// the object under a lock, the shared owner of a transaction bridge, and the events of state records and sets.
// A lock or owner is another handle on the same live core object; the events keep their handlers registered, and
// the stand-in core never raises them, since its cloud can't be reached (nothing changes state).
using System;
using System.Collections.Generic;
using NativeCore;

internal partial class Module1
{
	private static readonly Dictionary<IntPtr, List<Delegate>> handlers = new Dictionary<IntPtr, List<Delegate>>();

	// Garrimex::Util::SharedOwner<T>::GetReadLock / GetWriteLock: a lock handle on the owner's core object
	internal static unsafe T* SharedOwner_GetReadLock<T>(T* result, void* owner) where T : unmanaged => Handle(result, owner);
	internal static unsafe T* SharedOwner_GetWriteLock<T>(T* result, void* owner) where T : unmanaged => Handle(result, owner);

	// Garrimex::Util::TransactionBridge<T>::GetOwnedData: the shared owner of the bridge's core object
	internal static unsafe T* Bridge_GetOwnedData<T>(T* result, void* bridge) where T : unmanaged => Handle(result, bridge);

	// Lock<T>::operator->: the locked core object
	internal static unsafe void* Lock_GetObject(void* handle) => handle == null ? null : *(void**)handle;

	// StateRecord<...>::OnChanged / OnProgressChanged, SetWithEvent<T>::OnElementInserted / BeforeElementDeleted
	internal static unsafe Garrimex.Util.Connection* StateRecord_OnChanged(Garrimex.Util.Connection* result, void* record, Delegate handler) => Connect(result, record, handler);
	internal static unsafe Garrimex.Util.Connection* StateRecord_OnProgressChanged(Garrimex.Util.Connection* result, void* record, Delegate handler) => Connect(result, record, handler);
	internal static unsafe Garrimex.Util.Connection* Set_OnElementInserted(Garrimex.Util.Connection* result, void* set, Delegate handler) => Connect(result, set, handler);
	internal static unsafe Garrimex.Util.Connection* Set_BeforeElementDeleted(Garrimex.Util.Connection* result, void* set, Delegate handler) => Connect(result, set, handler);

	private static unsafe T* Handle<T>(T* result, void* source) where T : unmanaged
	{
		Native.Clear(result, sizeof(T));
		*(void**)result = source == null ? null : *(void**)source;
		return result;
	}

	// the connection is a live core object; the handler stays registered with the object it listens to
	private static unsafe Garrimex.Util.Connection* Connect(Garrimex.Util.Connection* result, void* source, Delegate handler)
	{
		IntPtr key = (IntPtr)source;
		lock (handlers) {
			List<Delegate> list;
			if (!handlers.TryGetValue(key, out list))
				handlers[key] = list = new List<Delegate>();
			list.Add(handler);
		}
		*(void**)result = Offline.Object(Offline.CoreObjectSize);
		return result;
	}
}

// What the objects under the locks hold: the stand-in core has nothing from its cloud, so its sets and maps are empty
// (the live core object itself, zeroed), its state record is the object's own, and what it may do is nothing.
internal partial class Module1
{
	internal static unsafe T* Object_GetStateRecord<T>(T* result, void* handle) where T : unmanaged => Handle(result, handle);
	internal static unsafe Garrimex.Util.aqo* ActivityWall_GetActivityGroups(void* handle) => (Garrimex.Util.aqo*)Lock_GetObject(handle);
	internal static unsafe Garrimex.Util.aqo* RecentsWall_GetActivities(void* handle) => (Garrimex.Util.aqo*)Lock_GetObject(handle);
	internal static unsafe Garrimex.Util.ek* SyncStateMap_GetInvalidRelPathList(void* handle) => (Garrimex.Util.ek*)Lock_GetObject(handle);
	internal static unsafe Garrimex.Util.RoamingProfileNativeRecord* UserHandler_GetContacts(void* handle) => (Garrimex.Util.RoamingProfileNativeRecord*)Lock_GetObject(handle);
	internal static unsafe bool RoamingProfile_CanLeaveTresor(void* handle, Garrimex.Util.RunTimeID* tresorId) => Offline.Result<bool>();
	internal static unsafe bool RoamingProfile_CanDeleteTresor(void* handle, Garrimex.Util.RunTimeID* tresorId) => Offline.Result<bool>();

	// the global profile's bandwidth limits: the stand-in core transfers nothing, so there is nothing to limit
	internal static unsafe void GlobalProfile_SetSimpleBandwidthLimit(void* handle, Garrimex.Util.BandwidthSettings* limits) => Offline.Call();
	internal static unsafe void GlobalProfile_SetBandwidthLimitSchedulerEnabled(void* handle, bool isEnabled) => Offline.Call();
	internal static unsafe Garrimex.Util.ResultBase* GlobalProfile_SetBandwidthLimitForInterval(Garrimex.Util.ResultBase* result, void* handle, uint day, uint hour, bool enable) => NoError(result);

	private static unsafe Garrimex.Util.ResultBase* NoError(Garrimex.Util.ResultBase* result)
	{
		Native.Clear(result, sizeof(Garrimex.Util.ResultBase));
		return result;
	}
}
