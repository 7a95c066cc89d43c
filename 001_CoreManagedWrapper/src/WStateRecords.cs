/*
 * Wraps native state records for the roaming profile, user handler and contact entities in managed
 * classes that forward each query and transaction command to NativeMethods through a raw pointer,
 * and that expose each record's data block at a fixed offset. The event proxy classes keep
 * themselves alive with a GCHandle and hold their callback delegates in fields, so native
 * callbacks can reach a managed handler until destruct frees the handle. The native object base
 * classes copy a given native object into a freshly allocated block and register with Converters
 * for tracking. They release that block through forceDispose, either from Dispose or from the
 * finalizer. The locked-object subclasses also lower a global read-lock count when they are
 * released.
 */
#pragma warning disable 1591

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using Garrimex.Util;

using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/*
	 * Define the Wrapper-classes for some entities defined
	 * in the DNAPI.
	 */

#region RoamingProfileState
	partial class RoamingProfileStateRecord: RoamingStateRecordHolder, IStateRecord<RoamingProfileState, ARoamingProfileData>
	{
		/// <summary>
		/// Casts the pointer to the shared roaming state base type and hands it to the base holder;
		/// nothing here checks it for null, so a bad pointer only shows up when a member
		/// dereferences it.
		/// </summary>
		public unsafe RoamingProfileStateRecord(RoamingProfileNativeRecord* obj) : base((Garrimex.Util.NativeRoamingStateBase*)obj)
		{ }

		public virtual unsafe ARoamingProfileData Data
		{
			// The data block starts 128 bytes past the record, and the byte* cast makes the offset
			// count in bytes, not in record-sized steps: a record at address A yields data at A +
			// 128. Each read builds a new wrapper over the same memory.
			get { return new WRoamingProfileData((Garrimex.API.RoamingProfileStates.Data*)((byte*)nativeReference + 128)); }
		}

		public virtual unsafe bool IsInTransaction
		{
			// The cast to StateRecordBase* lets one native helper serve every record kind; the
			// value is asked of native code on each read, not cached here.
			get { return NativeMethods.IsInTransaction((StateRecordBase*)nativeReference); }
		}

		public virtual unsafe RoamingProfileState[] TransactionStates
		{
			// Two steps: the native call returns the record's transaction states, and
			// ToManagedArray converts them to a managed array; each read repeats both.
			get { return NativeMethods.ToManagedArray(NativeMethods.GetTransactionStates(nativeReference)); }
		}

		public virtual unsafe double Progress
		{
			get { return NativeMethods.GetProgress((StateRecordBase*)nativeReference); }
		}

		public virtual unsafe bool IsInState(RoamingProfileState state)
		{
			// Passes the typed pointer without a cast, so the overload chosen matches this
			// record's state enum.
			return NativeMethods.IsInState(nativeReference, state);
		}

		public virtual unsafe RoamingProfileState GetLastStableState()
		{
			return NativeMethods.GetLastStableState(nativeReference);
		}

		public virtual unsafe RoamingProfileState GetState()
		{
			return NativeMethods.GetState(nativeReference);
		}

		public virtual unsafe void StartAllTransactions()
		{
			// The transaction commands all go through the StateRecordBase* view of the record,
			// like the queries above.
			NativeMethods.StartAllTransactions((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void StopCurrentTransaction()
		{
			NativeMethods.StopCurrentTransaction((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void StopAllTransactions()
		{
			NativeMethods.StopAllTransactions((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp)
		{
			// The cast requires the provider to be a WProgressProvider: any other
			// IProgressProvider implementation throws InvalidCastException, and null throws
			// NullReferenceException at real(). Only the unwrapped native provider is attached.
			NativeMethods.AddProgressProviderParentToCurrentTransaction((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void AddProgressProviderParentToAllTransactions(IProgressProvider pp)
		{
			NativeMethods.AddProgressProviderParentToAllTransactions((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp)
		{
			// Removal unwraps the provider the same way as the Add methods, so the same cast rules
			// apply.
			NativeMethods.RemoveProgressProviderParentFromCurrentTransaction((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp)
		{
			NativeMethods.RemoveProgressProviderParentFromAllTransactions((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe bool CanCurrentTransactionRun()
		{
			return NativeMethods.CanCurrentTransactionRun((StateRecordBase*)nativeReference);
		}

		public virtual unsafe bool CanAllTransactionsRun()
		{
			return NativeMethods.CanAllTransactionsRun((StateRecordBase*)nativeReference);
		}
	}

	unsafe partial class RoamingProfileEventProxy
	{
		/// <summary>
		/// Managed handler that the callback is routed to; destruct sets it to null.
		/// </summary>
		private TEventDelegate<IStateRecord<RoamingProfileState, ARoamingProfileData>> realDelegate;
		/// <summary>
		/// A normal (not pinned) handle on this proxy; while it is allocated the GC keeps the proxy
		/// and its delegate fields alive even with no other managed reference.
		/// </summary>
		private GCHandle thisHandle;
		/// <summary>
		/// The delegate instances live in fields so they stay reachable as long as the proxy does;
		/// a function pointer taken from a delegate is only valid while that delegate is reachable.
		/// </summary>
		private DestructDelegate destructDelegate;
		private CallDelegate callDelegate;

		/// <summary>
		/// Clears the handler first, then frees the handle so the proxy can be collected. It must
		/// run only once, because GCHandle.Free on an already freed handle throws
		/// InvalidOperationException.
		/// </summary>
		private void destruct()
		{
			realDelegate = null;
			thisHandle.Free();
		}

		public RoamingProfileEventProxy(TEventDelegate<IStateRecord<RoamingProfileState, ARoamingProfileData>> realDel)
		{
			realDelegate = realDel;
			thisHandle = GCHandle.Alloc(this);
			destructDelegate = new DestructDelegate(destruct);
			// Bound to this instance's call method, so each callback through this delegate reaches
			// this proxy's realDelegate.
			callDelegate = new CallDelegate(call);
		}

		/// <summary>
		/// Callback signature taking the shared roaming state base pointer; the other proxies take
		/// their own record types.
		/// </summary>
		public unsafe delegate void CallDelegate(NativeRoamingStateBase* state);
		public delegate void DestructDelegate();
	}
#endregion RoamingProfileState

#region UserHandlerState
	/// <summary>
	/// Only stores the pointer it is given and never allocates or frees it, so the native record
	/// must outlive the holder.
	/// </summary>
	class UserHandlerNativeHolder
	{
		public unsafe UserHandlerNativeRecord* nativeReference;

		public unsafe UserHandlerNativeHolder(UserHandlerNativeRecord* obj)
		{
			nativeReference = obj;
		}
	}

	partial class UserHandlerStateRecord: UserHandlerNativeHolder, IStateRecord<UserHandlerState, AUserHandlerData>
	{
		public unsafe UserHandlerStateRecord(UserHandlerNativeRecord* obj) : base(obj)
		{ }

		public virtual unsafe AUserHandlerData Data
		{
			// Same 128-byte offset scheme as the roaming profile record; only the data type read
			// there differs.
			get { return new WUserHandlerData((Garrimex.API.UserHandlerStates.Data*)((byte*)nativeReference + 128)); }
		}

		public virtual unsafe bool IsInTransaction
		{
			get { return NativeMethods.IsInTransaction((StateRecordBase*)nativeReference); }
		}

		public virtual unsafe UserHandlerState[] TransactionStates
		{
			// Each read fetches the states from native code again and converts them to a managed
			// array.
			get { return NativeMethods.ToManagedArray(NativeMethods.GetTransactionStates(nativeReference)); }
		}

		public virtual unsafe double Progress
		{
			get { return NativeMethods.GetProgress((StateRecordBase*)nativeReference); }
		}

		public virtual unsafe bool IsInState(UserHandlerState state)
		{
			// The typed pointer picks the IsInState overload for UserHandlerState.
			return NativeMethods.IsInState(nativeReference, state);
		}

		public virtual unsafe UserHandlerState GetLastStableState()
		{
			return NativeMethods.GetLastStableState(nativeReference);
		}

		public virtual unsafe UserHandlerState GetState()
		{
			return NativeMethods.GetState(nativeReference);
		}

		public virtual unsafe void StartAllTransactions()
		{
			NativeMethods.StartAllTransactions((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void StopCurrentTransaction()
		{
			NativeMethods.StopCurrentTransaction((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void StopAllTransactions()
		{
			NativeMethods.StopAllTransactions((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp)
		{
			// Same unwrapping rules as above: a non-WProgressProvider argument throws
			// InvalidCastException, and null throws NullReferenceException.
			NativeMethods.AddProgressProviderParentToCurrentTransaction((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void AddProgressProviderParentToAllTransactions(IProgressProvider pp)
		{
			NativeMethods.AddProgressProviderParentToAllTransactions((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp)
		{
			NativeMethods.RemoveProgressProviderParentFromCurrentTransaction((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp)
		{
			NativeMethods.RemoveProgressProviderParentFromAllTransactions((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe bool CanCurrentTransactionRun()
		{
			return NativeMethods.CanCurrentTransactionRun((StateRecordBase*)nativeReference);
		}

		public virtual unsafe bool CanAllTransactionsRun()
		{
			return NativeMethods.CanAllTransactionsRun((StateRecordBase*)nativeReference);
		}
	}

	unsafe partial class UserHandlerEventProxy
	{
		/// <summary>
		/// Handler for user handler record events; destruct nulls it before the handle is freed.
		/// </summary>
		private TEventDelegate<IStateRecord<UserHandlerState, AUserHandlerData>> realDelegate;
		private GCHandle thisHandle;
		private DestructDelegate destructDelegate;
		private CallDelegate callDelegate;

		private void destruct()
		{
			realDelegate = null;
			thisHandle.Free();
		}

		public UserHandlerEventProxy(TEventDelegate<IStateRecord<UserHandlerState, AUserHandlerData>> realDel)
		{
			realDelegate = realDel;
			// A normal handle keeps this proxy reachable until destruct; calling destruct a second
			// time would throw.
			thisHandle = GCHandle.Alloc(this);
			destructDelegate = new DestructDelegate(destruct);
			callDelegate = new CallDelegate(call);
		}

		/// <summary>
		/// The callback receives the record pointer typed as UserHandlerNativeRecord*.
		/// </summary>
		public unsafe delegate void CallDelegate(UserHandlerNativeRecord* record);
		public delegate void DestructDelegate();
	}
#endregion UserHandlerState

#region ContactState
	/// <summary>
	/// Like UserHandlerNativeHolder, it keeps the pointer as given without owning it.
	/// </summary>
	class ContactNativeHolder
	{
		public unsafe ContactNativeRecord* nativeReference;

		public unsafe ContactNativeHolder(ContactNativeRecord* obj)
		{
			nativeReference = obj;
		}
	}

	partial class ContactStateRecord: ContactNativeHolder, IStateRecord<ContactState, AUserInfo>
	{
		public unsafe ContactStateRecord(ContactNativeRecord* obj) : base(obj)
		{ }

		public virtual unsafe AUserInfo Data
		{
			// The contact data also lies 128 bytes into the record and is exposed as AUserInfo.
			get { return new WContactsData((Garrimex.API.ContactStates.Data*)((byte*)nativeReference + 128)); }
		}

		public virtual unsafe bool IsInTransaction
		{
			get { return NativeMethods.IsInTransaction((StateRecordBase*)nativeReference); }
		}

		public virtual unsafe ContactState[] TransactionStates
		{
			// The native states are converted to a ContactState array on every read.
			get { return NativeMethods.ToManagedArray(NativeMethods.GetTransactionStates(nativeReference)); }
		}

		public virtual unsafe double Progress
		{
			get { return NativeMethods.GetProgress((StateRecordBase*)nativeReference); }
		}

		public virtual unsafe bool IsInState(ContactState state)
		{
			return NativeMethods.IsInState(nativeReference, state);
		}

		public virtual unsafe ContactState GetLastStableState()
		{
			return NativeMethods.GetLastStableState(nativeReference);
		}

		public virtual unsafe ContactState GetState()
		{
			return NativeMethods.GetState(nativeReference);
		}

		public virtual unsafe void StartAllTransactions()
		{
			NativeMethods.StartAllTransactions((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void StopCurrentTransaction()
		{
			NativeMethods.StopCurrentTransaction((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void StopAllTransactions()
		{
			NativeMethods.StopAllTransactions((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp)
		{
			// The provider must be a WProgressProvider, as in the other records.
			NativeMethods.AddProgressProviderParentToCurrentTransaction((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void AddProgressProviderParentToAllTransactions(IProgressProvider pp)
		{
			NativeMethods.AddProgressProviderParentToAllTransactions((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp)
		{
			NativeMethods.RemoveProgressProviderParentFromCurrentTransaction((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp)
		{
			NativeMethods.RemoveProgressProviderParentFromAllTransactions((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe bool CanCurrentTransactionRun()
		{
			return NativeMethods.CanCurrentTransactionRun((StateRecordBase*)nativeReference);
		}

		public virtual unsafe bool CanAllTransactionsRun()
		{
			return NativeMethods.CanAllTransactionsRun((StateRecordBase*)nativeReference);
		}
	}

	unsafe partial class ContactEventProxy
	{
		/// <summary>
		/// Handler for contact record events, cleared in destruct.
		/// </summary>
		private TEventDelegate<IStateRecord<ContactState, AUserInfo>> realDelegate;
		private GCHandle thisHandle;
		private DestructDelegate destructDelegate;
		private CallDelegate callDelegate;

		private void destruct()
		{
			realDelegate = null;
			thisHandle.Free();
		}

		public ContactEventProxy(TEventDelegate<IStateRecord<ContactState, AUserInfo>> realDel)
		{
			realDelegate = realDel;
			// The handle keeps the proxy and both delegates alive until destruct frees it exactly
			// once.
			thisHandle = GCHandle.Alloc(this);
			destructDelegate = new DestructDelegate(destruct);
			callDelegate = new CallDelegate(call);
		}

		public unsafe delegate void CallDelegate(ContactNativeRecord* record);
		public delegate void DestructDelegate();
	}
#endregion ContactState

#region ContactsStateRecordMap
	/// <summary>
	/// Stores its pointer typed as RoamingProfileNativeRecord*; ContactStateRecordMap inherits this
	/// field as its native reference.
	/// </summary>
	class NativeStateRecordHolder
	{
		public unsafe RoamingProfileNativeRecord* nativeReference;

		public unsafe NativeStateRecordHolder(RoamingProfileNativeRecord* obj)
		{
			nativeReference = obj;
		}
	}

	partial class ContactStateRecordMap: NativeStateRecordHolder, IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<ContactState, AUserInfo>>
	{
	}

	unsafe partial class ContactStateRecordMapEventProxy
	{
		/// <summary>
		/// Handler taking two arguments, the runtime id and the contact record, matching the two
		/// pointers in CallDelegate.
		/// </summary>
		private TEventDelegate<IRuntimeId, IStateRecord<ContactState, AUserInfo>> realDelegate;
		private GCHandle thisHandle;
		private DestructDelegate destructDelegate;
		private CallDelegate callDelegate;

		private void destruct()
		{
			realDelegate = null;
			thisHandle.Free();
		}

		public ContactStateRecordMapEventProxy(TEventDelegate<IRuntimeId, IStateRecord<ContactState, AUserInfo>> realDel)
		{
			realDelegate = realDel;
			// Same lifetime rule as the single-record proxies: alive until destruct, and destruct
			// may run only once.
			thisHandle = GCHandle.Alloc(this);
			destructDelegate = new DestructDelegate(destruct);
			callDelegate = new CallDelegate(call);
		}

		/// <summary>
		/// Each map event delivers a native runtime id pointer together with the contact record
		/// pointer.
		/// </summary>
		public unsafe delegate void CallDelegate(RunTimeID* id, ContactNativeRecord* record);
		public delegate void DestructDelegate();
	}
	#endregion ContactsStateRecordMap

#region NativeObjectOwners
	public partial class SmallNativeObjectBase: IDisposable
	{
		/// <summary>
		/// Points to this object's own native copy made in InitializeNative; it stays null if the
		/// allocation returned null.
		/// </summary>
		protected unsafe SmallNativeObject* nativeObject;
		/// <summary>
		/// Tracking number from Converters, used to key the stack trace saved at release; it stays
		/// 0 if construction fails before it is assigned.
		/// </summary>
		protected long objNum;

		/// <summary>
		/// Allocates a 28-byte native block and copy-constructs createFrom into it. If
		/// CopyConstruct throws, the finally block frees the block and the exception propagates,
		/// leaving nativeObject unassigned.
		/// </summary>
		protected unsafe void InitializeNative(SmallNativeObject* createFrom)
		{
			SmallNativeObject* p = (SmallNativeObject*)NativeMethods.New(28u);
			bool constructed = false;
			SmallNativeObject* t;
			try
			{
				// If New returned null, t is null and constructed is still set, so nothing is
				// deleted and nativeObject ends up null: IsNull returns true and real throws.
				t = p != null ? NativeMethods.CopyConstruct(p, createFrom) : null;
				constructed = true;
			}
			finally
			{
				// Reached only when CopyConstruct threw; the block is freed with the same 28-byte
				// size it was allocated with.
				if (!constructed)
				{
					NativeMethods.Delete(p, 28u);
				}
			}
			nativeObject = t;
		}

		public unsafe SmallNativeObjectBase(SmallNativeObject* createFrom)
		{
			// Both fields are reset before InitializeNative, so if it throws, the finalizer that
			// .NET still runs on a partly constructed object sees null and 0.
			nativeObject = null;
			objNum = 0L;
			InitializeNative(createFrom);
			// Registration happens only after the native copy succeeds, and it passes the current
			// tracking setting for small objects.
			objNum = Converters.IncrementUnmanagedCount(this, Converters.TrackSmallNativeObjects());
		}

		public unsafe bool IsNull()
		{
			return nativeObject == null;
		}

		/// <summary>
		/// Returns the raw pointer for native calls and throws NullReferenceException instead of
		/// returning null; callers that must tolerate null should check IsNull first.
		/// </summary>
		public unsafe SmallNativeObject* real()
		{
			SmallNativeObject* p = nativeObject;
			if (p == null)
			{
				throw new NullReferenceException();
			}
			return p;
		}

		/// <summary>
		/// Finalizer path: when tracking and the Disposal flag are both on, it writes a stack trace
		/// keyed by objNum, then releases the object through forceDispose.
		/// </summary>
		private void OnFinalize()
		{
			if (Converters.TrackSmallNativeObjects() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposal))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		/// <summary>
		/// Explicit-dispose path, doing the same work as OnFinalize; the two are kept separate only
		/// so each path has its own hook.
		/// </summary>
		private void OnDispose()
		{
			if (Converters.TrackSmallNativeObjects() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposal))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// disposing is true from Dispose() and false from the finalizer; both branches end in
			// forceDispose.
			if (disposing)
			{
				OnDispose();
			}
			else
			{
				OnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// After an explicit dispose, the finalizer is suppressed so the GC does not run
			// forceDispose a second time; calling Dispose twice still reaches forceDispose twice.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs only if Dispose was never called, or if the constructor threw.
		/// </summary>
		~SmallNativeObjectBase()
		{
			Dispose(false);
		}
	}

	public partial class UserHandlerSharedOwner: SmallNativeObjectBase, IConstSharedOwner<IStateRecord<UserHandlerState, AUserHandlerData>>
	{
		/// <summary>
		/// The base copies *p into its own 28-byte block, so p stays the caller's and can be
		/// released independently.
		/// </summary>
		public unsafe UserHandlerSharedOwner(SmallNativeObject* p) : base(p)
		{
		}
	}

	public partial class LargeNativeObjectBase: IDisposable
	{
		protected unsafe LargeNativeObject* nativeObject;
		protected long objNum;

		protected unsafe void InitializeNative(LargeNativeObject* createFrom)
		{
			// Same allocate-then-copy scheme as the small base but with 40 bytes; the size given
			// to Delete must match the size given to New.
			LargeNativeObject* p = (LargeNativeObject*)NativeMethods.New(40u);
			bool constructed = false;
			LargeNativeObject* t;
			try
			{
				t = p != null ? NativeMethods.CopyConstruct(p, createFrom) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					// Frees the 40-byte block only when the copy threw.
					NativeMethods.Delete(p, 40u);
				}
			}
			nativeObject = t;
		}

		public unsafe LargeNativeObjectBase(LargeNativeObject* createFrom)
		{
			nativeObject = null;
			objNum = 0L;
			InitializeNative(createFrom);
			// Tracked under the large-object setting, which is separate from the small one.
			objNum = Converters.IncrementUnmanagedCount(this, Converters.TrackLargeNativeObjects());
		}

		public unsafe bool IsNull()
		{
			return nativeObject == null;
		}

		/// <summary>
		/// Throws NullReferenceException when the copy is missing, as in the small base.
		/// </summary>
		public unsafe LargeNativeObject* real()
		{
			LargeNativeObject* p = nativeObject;
			if (p == null)
			{
				throw new NullReferenceException();
			}
			return p;
		}

		private void OnFinalize()
		{
			if (Converters.TrackLargeNativeObjects() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposal))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		private void OnDispose()
		{
			if (Converters.TrackLargeNativeObjects() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposal))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				OnDispose();
			}
			else
			{
				OnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~LargeNativeObjectBase()
		{
			Dispose(false);
		}
	}

	partial class UserHandlerLockedObject: LargeNativeObjectBase, ILockedObject<IStateRecord<UserHandlerState, AUserHandlerData>>
	{
		/// <summary>
		/// While set, this reference keeps the shared owner, and so the native object it owns,
		/// reachable for as long as the locked object lives.
		/// </summary>
		private IConstSharedOwner<IStateRecord<UserHandlerState, AUserHandlerData>> owner;

		/// <summary>
		/// Lowers the global read-lock count before the base release, so the count has already
		/// dropped even if the base release throws; each call lowers it once.
		/// </summary>
		public override void forceDispose()
		{
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
	}

	public partial class SmallContactNativeObjectBase: IDisposable
	{
		protected unsafe SmallContactNativeObject* nativeObject;
		protected long objNum;

		protected unsafe void InitializeNative(SmallContactNativeObject* createFrom)
		{
			// Contact-specific small base with the same 28-byte allocate, copy and cleanup
			// sequence.
			SmallContactNativeObject* p = (SmallContactNativeObject*)NativeMethods.New(28u);
			bool constructed = false;
			SmallContactNativeObject* t;
			try
			{
				t = p != null ? NativeMethods.CopyConstruct(p, createFrom) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					NativeMethods.Delete(p, 28u);
				}
			}
			nativeObject = t;
		}

		public unsafe SmallContactNativeObjectBase(SmallContactNativeObject* createFrom)
		{
			nativeObject = null;
			objNum = 0L;
			InitializeNative(createFrom);
			// Registered under the contact small-object tracking setting.
			objNum = Converters.IncrementUnmanagedCount(this, Converters.TrackSmallContactNativeObjects());
		}

		public unsafe bool IsNull()
		{
			return nativeObject == null;
		}

		public unsafe SmallContactNativeObject* real()
		{
			SmallContactNativeObject* p = nativeObject;
			if (p == null)
			{
				throw new NullReferenceException();
			}
			return p;
		}

		private void OnFinalize()
		{
			if (Converters.TrackSmallContactNativeObjects() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposal))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		private void OnDispose()
		{
			if (Converters.TrackSmallContactNativeObjects() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposal))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				OnDispose();
			}
			else
			{
				OnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~SmallContactNativeObjectBase()
		{
			Dispose(false);
		}
	}

	public partial class ContactSharedOwner: SmallContactNativeObjectBase, IConstSharedOwner<IStateRecord<ContactState, AUserInfo>>
	{
		/// <summary>
		/// Holds its own copy of *p made by the base constructor.
		/// </summary>
		public unsafe ContactSharedOwner(SmallContactNativeObject* p) : base(p)
		{
		}
	}

	public partial class LargeContactNativeObjectBase: IDisposable
	{
		protected unsafe LargeContactNativeObject* nativeObject;
		protected long objNum;

		protected unsafe void InitializeNative(LargeContactNativeObject* createFrom)
		{
			// Contact-specific large base using a 40-byte block, freed with the same size on
			// failure.
			LargeContactNativeObject* p = (LargeContactNativeObject*)NativeMethods.New(40u);
			bool constructed = false;
			LargeContactNativeObject* t;
			try
			{
				t = p != null ? NativeMethods.CopyConstruct(p, createFrom) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					NativeMethods.Delete(p, 40u);
				}
			}
			nativeObject = t;
		}

		public unsafe LargeContactNativeObjectBase(LargeContactNativeObject* createFrom)
		{
			nativeObject = null;
			objNum = 0L;
			InitializeNative(createFrom);
			// Registered under the contact large-object tracking setting.
			objNum = Converters.IncrementUnmanagedCount(this, Converters.TrackLargeContactNativeObjects());
		}

		public unsafe bool IsNull()
		{
			return nativeObject == null;
		}

		public unsafe LargeContactNativeObject* real()
		{
			LargeContactNativeObject* p = nativeObject;
			if (p == null)
			{
				throw new NullReferenceException();
			}
			return p;
		}

		private void OnFinalize()
		{
			if (Converters.TrackLargeContactNativeObjects() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposal))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		private void OnDispose()
		{
			if (Converters.TrackLargeContactNativeObjects() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposal))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				OnDispose();
			}
			else
			{
				OnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~LargeContactNativeObjectBase()
		{
			Dispose(false);
		}
	}

	partial class ContactLockedObject: LargeContactNativeObjectBase, ILockedObject<IStateRecord<ContactState, AUserInfo>>
	{
		private IConstSharedOwner<IStateRecord<ContactState, AUserInfo>> owner;

		public override void forceDispose()
		{
			// As in UserHandlerLockedObject, the read-lock count is lowered before the base
			// release, on every call.
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
	}

	public partial class ActivityWallNativeObjectBase: IDisposable
	{
		protected unsafe ActivityWallNativeObject* nativeObject;
		protected long objNum;

		protected unsafe void InitializeNative(ActivityWallNativeObject* createFrom)
		{
			// Activity wall base with the same 28-byte allocate, copy and cleanup sequence.
			ActivityWallNativeObject* p = (ActivityWallNativeObject*)NativeMethods.New(28u);
			bool constructed = false;
			ActivityWallNativeObject* t;
			try
			{
				t = p != null ? NativeMethods.CopyConstruct(p, createFrom) : null;
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					NativeMethods.Delete(p, 28u);
				}
			}
			nativeObject = t;
		}

		public unsafe ActivityWallNativeObjectBase(ActivityWallNativeObject* createFrom)
		{
			nativeObject = null;
			objNum = 0L;
			InitializeNative(createFrom);
			// Tracked under its own activity wall setting, so its stack traces can be turned on
			// apart from the other kinds.
			objNum = Converters.IncrementUnmanagedCount(this, Converters.TrackActivityWallNativeObjects());
		}

		public unsafe bool IsNull()
		{
			return nativeObject == null;
		}

		public unsafe ActivityWallNativeObject* real()
		{
			ActivityWallNativeObject* p = nativeObject;
			if (p == null)
			{
				throw new NullReferenceException();
			}
			return p;
		}

		private void OnFinalize()
		{
			if (Converters.TrackActivityWallNativeObjects() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposal))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		private void OnDispose()
		{
			if (Converters.TrackActivityWallNativeObjects() && Converters.saveStackTrace.HasFlag(StackTraceInterest.Disposal))
			{
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				OnDispose();
			}
			else
			{
				OnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~ActivityWallNativeObjectBase()
		{
			Dispose(false);
		}
	}

	public partial class ActivityWallSharedOwner2: ActivityWallNativeObjectBase, IConstSharedOwner<IStateRecord<ActivityWallState, AActivityWallData>>
	{
		/// <summary>
		/// Holds a private 28-byte copy of the activity wall native object given as p.
		/// </summary>
		public unsafe ActivityWallSharedOwner2(ActivityWallNativeObject* p) : base(p)
		{
		}
	}
#endregion NativeObjectOwners
}

#pragma warning restore 1591
