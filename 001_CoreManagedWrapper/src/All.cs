/*
 * Wraps native objects from Garrimex.Util.Module1 in disposable managed classes, and exposes
 * native state records and event bridges through the DotNetApiInterface types. Each Native*Wrapper
 * constructor builds a new native object from a given pointer inside a freshly allocated native
 * block, then registers itself with Converters.IncrementUnmanagedCount. On Dispose, or on the
 * finalize path, a wrapper can save a stack trace and then calls forceDispose. The lock classes
 * override forceDispose to lower a global read or write lock count before calling the base
 * release. State record classes forward every query to Module1, and event bridges hold a GCHandle
 * to themselves until destruct frees it.
 */
namespace CoreManagedWrapper {
	using System;
	using Garrimex.Util;
	public partial class NativeVfWrapper:IDisposable {
		protected unsafe Garrimex.Util.vf* nativeObject;
		/// <summary>
		/// Number returned by Converters.IncrementUnmanagedCount at the end of the constructor. It
		/// is zero until then and is later passed to SaveStackTraceToFile, so a saved deletion
		/// trace can be matched to this registration.
		/// </summary>
		protected long objNum;
		/// <summary>
		/// Gets a raw 40-byte block from Module1.@new and builds the native object in it by passing
		/// the block and createFrom to Module1.kxg. The pointer kxg returns, not the raw block,
		/// becomes nativeObject.
		/// </summary>
		protected unsafe void AllocateNativeVf (Garrimex.Util.vf* createFrom) {
			Garrimex.Util.vf* memory;
			Garrimex.Util.vf* created;
			// The size expression reduces to 40: the long 40 cast to uint and masked with
			// 0xffffffff is still 40. The same expression is passed to delete below, so the block
			// is released with the size it was allocated with.
			memory = (Garrimex.Util.vf*)(Garrimex.Util.Module1.@new(((uint)(((long)(40)))&0xffffffff)));
			// Becomes true only after kxg returns. If kxg throws, the flag stays false, the
			// finally block frees the raw block, and the exception still propagates to the caller.
			System.Boolean constructed=false;
			try {
				// A null block from @new skips kxg entirely, so construction never runs on null
				// and nativeObject ends up null instead.
				if (memory != null) {
					created=Garrimex.Util.Module1.kxg(memory,createFrom);
				} else {
					created = null;
				}
				constructed=true;
			} finally {
				if (!constructed) {
					// Reached only on the exception path. On success, ownership of the block
					// passes to nativeObject and it is not freed here.
					Garrimex.Util.Module1.delete((void*)(memory),((uint)(((long)(40)))&0xffffffff));
				}
			}
			// Assigned only when no exception escaped. A failed construction leaves the field as
			// the constructor set it.
			this.nativeObject=created;
		}
		/// <summary>
		/// Zeroes both fields before allocating and registers only after allocation succeeds. If
		/// AllocateNativeVf throws, IncrementUnmanagedCount is never called and objNum stays 0.
		/// </summary>
		public unsafe NativeVfWrapper (Garrimex.Util.vf* createFrom){
			nativeObject=null;
			objNum=0;
			AllocateNativeVf(((Garrimex.Util.vf*)(createFrom)));
			// Registration happens even when the native pointer ended up null. The second argument
			// comes from Converters.noj(), the same call that gates stack-trace saving on release.
			this.objNum=Converters.IncrementUnmanagedCount(this,Converters.noj());
		}
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe System.Boolean IsNativeVfNull () {
			// Only a null check. It says nothing about whether the native object behind a non-null
			// pointer is still usable.
			return nativeObject==null;
		}
		/// <summary>
		/// Never returns null. A missing native object raises NullReferenceException, so callers
		/// that can meet a null object should test IsNativeVfNull first.
		/// </summary>
		public unsafe Garrimex.Util.vf* GetNativeVf () {
			Garrimex.Util.vf* native;
			native = this.nativeObject;
			if (native==null) {
				throw new System.NullReferenceException();
			}
			return ((Garrimex.Util.vf*)(native));
		}
		void ReleaseOnFinalize () {
			// A trace is written only when Converters.noj() is true and saveStackTrace has the
			// Deletion bit set. HasFlag tests that bit alone, so other flags set alongside it do
			// not block or trigger saving.
			if (Converters.noj()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			// forceDispose is virtual: for a lock subclass this call runs the override, which
			// lowers the lock count before the base release.
			forceDispose();
		}
		void ReleaseOnDispose () {
			if (Converters.noj()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute]
		protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean disposing) {
			if (disposing) {
				ReleaseOnDispose();
			} else {
				ReleaseOnFinalize();
			}
		}
		public void Dispose () {
			// Release runs before SuppressFinalize. If Dispose(true) throws, finalization stays
			// registered for this object.
			Dispose(true);
			System.GC.SuppressFinalize((object)this);
		}
	}
	internal partial class ReadLockedDomainGroupRecord:NativeVfWrapper, DotNetApiInterface.ILockedObject<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData>> {
		/// <summary>
		/// Const shared owner of the locked domain group state record.
		/// </summary>
		private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData>> owner;
		/// <summary>
		/// Lowers the global read-lock count before the base release. Because it comes first, the
		/// count has already dropped even if base.forceDispose throws.
		/// </summary>
		public override void forceDispose () {
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
	}
	public partial class NativeVgWrapper:System.IDisposable {
		protected unsafe Garrimex.Util.vg* nativeObject;
		protected long objNum;
		protected unsafe void AllocateNativeVg (Garrimex.Util.vg* createFrom) {
			Garrimex.Util.vg* memory;
			Garrimex.Util.vg* created;
			memory = (Garrimex.Util.vg*)(Garrimex.Util.Module1.@new(((uint)(((long)(40)))&0xffffffff)));
			System.Boolean constructed=false;
			try {
				if (memory != null) {
					created=Garrimex.Util.Module1.kxd(memory,createFrom);
				} else {
					created = null;
				}
				constructed=true;
			} finally {
				if (!constructed) {
					Garrimex.Util.Module1.delete((void*)(memory),((uint)(((long)(40)))&0xffffffff));
				}
			}
			this.nativeObject=created;
		}
		/// <summary>
		/// Registration uses Converters.noi(), and ReleaseOnDispose and ReleaseOnFinalize test the
		/// same call before saving a stack trace.
		/// </summary>
		public unsafe NativeVgWrapper (Garrimex.Util.vg* createFrom){
			nativeObject=null;
			objNum=0;
			AllocateNativeVg(((Garrimex.Util.vg*)(createFrom)));
			this.objNum=Converters.IncrementUnmanagedCount(this,Converters.noi());
		}
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe System.Boolean IsNativeVgNull () {
			return nativeObject==null;
		}
		/// <summary>
		/// Throws NullReferenceException instead of returning a null pointer.
		/// </summary>
		public unsafe Garrimex.Util.vg* GetNativeVg () {
			Garrimex.Util.vg* native;
			native = this.nativeObject;
			if (native==null) {
				throw new System.NullReferenceException();
			}
			return ((Garrimex.Util.vg*)(native));
		}
		void ReleaseOnFinalize () {
			// Saves a trace only when noi() is true and saveStackTrace includes Deletion.
			if (Converters.noi()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		void ReleaseOnDispose () {
			if (Converters.noi()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute]
		protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean disposing) {
			if (disposing) {
				ReleaseOnDispose();
			} else {
				ReleaseOnFinalize();
			}
		}
		public void Dispose () {
			// Dispose(true) runs before finalization is suppressed.
			Dispose(true);
			System.GC.SuppressFinalize((object)this);
		}
	}
	internal partial class WriteLockedDomainMemberHandler:NativeVgWrapper, DotNetApiInterface.ILockedObject<DotNetApiInterface.IDomainMemberHandler> {
		/// <summary>
		/// Shared owner giving both the const and the writable domain member handler views.
		/// </summary>
		private DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDomainMemberHandler, DotNetApiInterface.IDomainMemberHandler> owner;
		/// <summary>
		/// Lowers the write-lock count rather than the read-lock count, then runs the base release.
		/// </summary>
		public override void forceDispose () {
			Converters.DecrementWriteLockCount();
			base.forceDispose();
		}
	}
	public partial class NativeVhWrapper:System.IDisposable {
		protected unsafe Garrimex.Util.vh* nativeObject;
		protected long objNum;
		/// <summary>
		/// Same pattern with Module1.kwz as the construction call. The raw 40-byte block is freed
		/// only if kwz throws.
		/// </summary>
		protected unsafe void AllocateNativeVh (Garrimex.Util.vh* createFrom) {
			Garrimex.Util.vh* memory;
			Garrimex.Util.vh* created;
			memory = (Garrimex.Util.vh*)(Garrimex.Util.Module1.@new(((uint)(((long)(40)))&0xffffffff)));
			System.Boolean constructed=false;
			try {
				if (memory != null) {
					created=Garrimex.Util.Module1.kwz(memory,createFrom);
				} else {
					created = null;
				}
				constructed=true;
			} finally {
				if (!constructed) {
					Garrimex.Util.Module1.delete((void*)(memory),((uint)(((long)(40)))&0xffffffff));
				}
			}
			this.nativeObject=created;
		}
		public unsafe NativeVhWrapper (Garrimex.Util.vh* createFrom){
			nativeObject=null;
			objNum=0;
			AllocateNativeVh(((Garrimex.Util.vh*)(createFrom)));
			// Converters.noh() is passed at registration and also gates stack-trace saving on
			// release.
			this.objNum=Converters.IncrementUnmanagedCount(this,Converters.noh());
		}
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe System.Boolean IsNativeVhNull () {
			return nativeObject==null;
		}
		public unsafe Garrimex.Util.vh* GetNativeVh () {
			Garrimex.Util.vh* native;
			native = this.nativeObject;
			if (native==null) {
				throw new System.NullReferenceException();
			}
			return ((Garrimex.Util.vh*)(native));
		}
		void ReleaseOnFinalize () {
			// Trace saving needs both noh() and the Deletion flag.
			if (Converters.noh()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		void ReleaseOnDispose () {
			if (Converters.noh()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute]
		protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean disposing) {
			if (disposing) {
				ReleaseOnDispose();
			} else {
				ReleaseOnFinalize();
			}
		}
		public void Dispose () {
			Dispose(true);
			System.GC.SuppressFinalize((object)this);
		}
	}
	internal partial class ReadLockedConstDomainMemberHandler:NativeVhWrapper, DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstDomainMemberHandler> {
		private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstDomainMemberHandler> owner;
		/// <summary>
		/// Read-lock release for the const domain member handler, lowered before the base release
		/// runs.
		/// </summary>
		public override void forceDispose () {
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
	}
	public partial class NativeViWrapper:System.IDisposable {
		protected unsafe Garrimex.Util.vi* nativeObject;
		protected long objNum;
		/// <summary>
		/// Same pattern with Module1.kxe; on an exception from kxe the 40-byte block is deleted
		/// before the exception leaves.
		/// </summary>
		protected unsafe void AllocateNativeVi (Garrimex.Util.vi* createFrom) {
			Garrimex.Util.vi* memory;
			Garrimex.Util.vi* created;
			memory = (Garrimex.Util.vi*)(Garrimex.Util.Module1.@new(((uint)(((long)(40)))&0xffffffff)));
			System.Boolean constructed=false;
			try {
				if (memory != null) {
					created=Garrimex.Util.Module1.kxe(memory,createFrom);
				} else {
					created = null;
				}
				constructed=true;
			} finally {
				if (!constructed) {
					Garrimex.Util.Module1.delete((void*)(memory),((uint)(((long)(40)))&0xffffffff));
				}
			}
			this.nativeObject=created;
		}
		public unsafe NativeViWrapper (Garrimex.Util.vi* createFrom){
			nativeObject=null;
			objNum=0;
			AllocateNativeVi(((Garrimex.Util.vi*)(createFrom)));
			// Registration and trace gating for this wrapper both use Converters.nog().
			this.objNum=Converters.IncrementUnmanagedCount(this,Converters.nog());
		}
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe System.Boolean IsNativeViNull () {
			return nativeObject==null;
		}
		public unsafe Garrimex.Util.vi* GetNativeVi () {
			Garrimex.Util.vi* native;
			native = this.nativeObject;
			if (native==null) {
				throw new System.NullReferenceException();
			}
			return ((Garrimex.Util.vi*)(native));
		}
		void ReleaseOnFinalize () {
			// Trace saving needs both nog() and the Deletion flag.
			if (Converters.nog()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		void ReleaseOnDispose () {
			if (Converters.nog()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute]
		protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean disposing) {
			if (disposing) {
				ReleaseOnDispose();
			} else {
				ReleaseOnFinalize();
			}
		}
		public void Dispose () {
			Dispose(true);
			System.GC.SuppressFinalize((object)this);
		}
	}
	internal partial class WriteLockedDomainHandler:NativeViWrapper, DotNetApiInterface.ILockedObject<DotNetApiInterface.IDomainHandler> {
		/// <summary>
		/// Shared owner with const and writable domain handler views.
		/// </summary>
		private DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDomainHandler, DotNetApiInterface.IDomainHandler> owner;
		/// <summary>
		/// Write-lock release for the domain handler: the count drops first, then the base release
		/// runs.
		/// </summary>
		public override void forceDispose () {
			Converters.DecrementWriteLockCount();
			base.forceDispose();
		}
	}
	public partial class NativeVjWrapper:System.IDisposable {
		protected unsafe Garrimex.Util.vj* nativeObject;
		protected long objNum;
		/// <summary>
		/// Same pattern with Module1.kxa as the construction call and 40 bytes on both sides.
		/// </summary>
		protected unsafe void AllocateNativeVj (Garrimex.Util.vj* createFrom) {
			Garrimex.Util.vj* memory;
			Garrimex.Util.vj* created;
			memory = (Garrimex.Util.vj*)(Garrimex.Util.Module1.@new(((uint)(((long)(40)))&0xffffffff)));
			System.Boolean constructed=false;
			try {
				if (memory != null) {
					created=Garrimex.Util.Module1.kxa(memory,createFrom);
				} else {
					created = null;
				}
				constructed=true;
			} finally {
				if (!constructed) {
					Garrimex.Util.Module1.delete((void*)(memory),((uint)(((long)(40)))&0xffffffff));
				}
			}
			this.nativeObject=created;
		}
		public unsafe NativeVjWrapper (Garrimex.Util.vj* createFrom){
			nativeObject=null;
			objNum=0;
			AllocateNativeVj(((Garrimex.Util.vj*)(createFrom)));
			// Converters.nof() is used both here and in the release logging checks.
			this.objNum=Converters.IncrementUnmanagedCount(this,Converters.nof());
		}
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe System.Boolean IsNativeVjNull () {
			return nativeObject==null;
		}
		public unsafe Garrimex.Util.vj* GetNativeVj () {
			Garrimex.Util.vj* native;
			native = this.nativeObject;
			if (native==null) {
				throw new System.NullReferenceException();
			}
			return ((Garrimex.Util.vj*)(native));
		}
		void ReleaseOnFinalize () {
			if (Converters.nof()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		void ReleaseOnDispose () {
			if (Converters.nof()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute]
		protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean disposing) {
			if (disposing) {
				ReleaseOnDispose();
			} else {
				ReleaseOnFinalize();
			}
		}
		public void Dispose () {
			Dispose(true);
			System.GC.SuppressFinalize((object)this);
		}
	}
	internal partial class ReadLockedConstDomainHandler:NativeVjWrapper, DotNetApiInterface.ILockedObject<DotNetApiInterface.IConstDomainHandler> {
		private DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstDomainHandler> owner;
		/// <summary>
		/// Read-lock release for the const domain handler, lowered before the base release.
		/// </summary>
		public override void forceDispose () {
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
	}
	/// <summary>
	/// Stores the record pointer as given, with no null check and no release member. The native
	/// record must therefore outlive this handle.
	/// </summary>
	internal class GroupStateRecordHandle {
		public unsafe Garrimex.Util.NativeGroupStateRecord* nativeReference;
		public unsafe GroupStateRecordHandle (Garrimex.Util.NativeGroupStateRecord* obj) {
			nativeReference=obj;
		}
	}
	internal partial class DomainGroupStateRecord:GroupStateRecordHandle, DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData> {
		/// <summary>
		/// Each read builds a new WDomainGroupData over the address 128 bytes past nativeReference.
		/// The byte* cast makes the offset count bytes; adding 128 to a NativeGroupStateRecord*
		/// would scale by that struct's size instead.
		/// </summary>
		public virtual unsafe DotNetApiInterface.ADomainGroupData Data {
			get {
				unsafe {
					return new WDomainGroupData(((Garrimex.API.DomainGroupStates.Data*)(((System.Byte*)(nativeReference)+128))));
				}
			}
		}
		public virtual unsafe System.Boolean IsInTransaction {
			// The transaction members and Progress cast to StateRecordBase* and call Module1
			// functions knj through knt, the same ones DomainDeviceStateRecord uses. Only the
			// state queries (kvr, kvs, kvt, kvu) are specific to groups.
			[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			get {
				return Garrimex.Util.Module1.knj(((Garrimex.Util.StateRecordBase*)(nativeReference)));
			}
		}
		public virtual unsafe DotNetApiInterface.Enums.DomainGroupState[] TransactionStates {
			get {
				// kvu reads the transaction states from the native record, and hoy turns that
				// result into the managed enum array.
				return Garrimex.Util.Module1.hoy(Garrimex.Util.Module1.kvu(nativeReference));
			}
		}
		public virtual unsafe System.Double Progress {
			get {
				return Garrimex.Util.Module1.knk(((Garrimex.Util.StateRecordBase*)(nativeReference)));
			}
		}
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual unsafe System.Boolean IsInState (DotNetApiInterface.Enums.DomainGroupState state) {
			// The enum value is passed straight to kvt with no managed range check.
			return Garrimex.Util.Module1.kvt(nativeReference,state);
		}
		public virtual unsafe DotNetApiInterface.Enums.DomainGroupState GetLastStableState () {
			// Forwards to kvr, separate from GetState's kvs. The two queries can give different
			// values.
			return Garrimex.Util.Module1.kvr(nativeReference);
		}
		public virtual unsafe DotNetApiInterface.Enums.DomainGroupState GetState () {
			return Garrimex.Util.Module1.kvs(nativeReference);
		}
		public virtual unsafe void StartAllTransactions () {
			Garrimex.Util.Module1.knl(((Garrimex.Util.StateRecordBase*)(nativeReference)));
			return;
		}
		public virtual unsafe void StopCurrentTransaction () {
			Garrimex.Util.Module1.knm(((Garrimex.Util.StateRecordBase*)(nativeReference)));
			return;
		}
		public virtual unsafe void StopAllTransactions () {
			Garrimex.Util.Module1.knn(((Garrimex.Util.StateRecordBase*)(nativeReference)));
			return;
		}
		public virtual unsafe void AddProgressProviderParentToCurrentTransaction (DotNetApiInterface.IProgressProvider pp) {
			// pp must be a WProgressProvider. Another IProgressProvider implementation throws
			// InvalidCastException at the cast, and a null pp throws NullReferenceException at
			// real().
			Garrimex.Util.Module1.kno(((Garrimex.Util.StateRecordBase*)(nativeReference)),((WProgressProvider)(pp)).real());
			return;
		}
		public virtual unsafe void AddProgressProviderParentToAllTransactions (DotNetApiInterface.IProgressProvider pp) {
			// Same cast rule as the current-transaction variant; only the Module1 call differs
			// (knp).
			Garrimex.Util.Module1.knp(((Garrimex.Util.StateRecordBase*)(nativeReference)),((WProgressProvider)(pp)).real());
			return;
		}
		public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction (DotNetApiInterface.IProgressProvider pp) {
			// Removal uses knq with the same WProgressProvider cast. The native pointer from
			// real() is what identifies the provider to remove.
			Garrimex.Util.Module1.knq(((Garrimex.Util.StateRecordBase*)(nativeReference)),((WProgressProvider)(pp)).real());
			return;
		}
		public virtual unsafe void RemoveProgressProviderParentFromAllTransactions (DotNetApiInterface.IProgressProvider pp) {
			Garrimex.Util.Module1.knr(((Garrimex.Util.StateRecordBase*)(nativeReference)),((WProgressProvider)(pp)).real());
			return;
		}
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual unsafe System.Boolean CanCurrentTransactionRun () {
			return Garrimex.Util.Module1.kns(((Garrimex.Util.StateRecordBase*)(nativeReference)));
		}
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual unsafe System.Boolean CanAllTransactionsRun () {
			return Garrimex.Util.Module1.knt(((Garrimex.Util.StateRecordBase*)(nativeReference)));
		}
	}
	internal class DeviceStateRecordHandle {
		/// <summary>
		/// Raw device record pointer with no ownership; nothing in this class frees it.
		/// </summary>
		public unsafe Garrimex.Util.uq* nativeReference;
		public unsafe DeviceStateRecordHandle (Garrimex.Util.uq* obj) {
			nativeReference=obj;
		}
	}
	internal partial class DomainDeviceStateRecord:DeviceStateRecordHandle, DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainDeviceState, DotNetApiInterface.ADomainDeviceData> {
		/// <summary>
		/// Reads device data at the same 128-byte offset as the group record, through a byte* so
		/// the offset counts bytes.
		/// </summary>
		public virtual unsafe DotNetApiInterface.ADomainDeviceData Data {
			get {
				unsafe {
					return new WDomainDeviceData(((Garrimex.API.DomainDeviceStates.Data*)(((System.Byte*)(nativeReference)+128))));
				}
			}
		}
		public virtual unsafe System.Boolean IsInTransaction {
			[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			get {
				return Garrimex.Util.Module1.knj(((Garrimex.Util.StateRecordBase*)(nativeReference)));
			}
		}
		public virtual unsafe DotNetApiInterface.Enums.DomainDeviceState[] TransactionStates {
			get {
				// The device counterpart of the group TransactionStates: kvq reads the native
				// states and hoz converts them.
				return Garrimex.Util.Module1.hoz(Garrimex.Util.Module1.kvq(nativeReference));
			}
		}
		public virtual unsafe System.Double Progress {
			get {
				return Garrimex.Util.Module1.knk(((Garrimex.Util.StateRecordBase*)(nativeReference)));
			}
		}
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual unsafe System.Boolean IsInState (DotNetApiInterface.Enums.DomainDeviceState state) {
			// Device-specific state queries use kvp, kvn and kvo; the transaction members below
			// reuse the shared StateRecordBase functions.
			return Garrimex.Util.Module1.kvp(nativeReference,state);
		}
		public virtual unsafe DotNetApiInterface.Enums.DomainDeviceState GetLastStableState () {
			return Garrimex.Util.Module1.kvn(nativeReference);
		}
		public virtual unsafe DotNetApiInterface.Enums.DomainDeviceState GetState () {
			return Garrimex.Util.Module1.kvo(nativeReference);
		}
		public virtual unsafe void StartAllTransactions () {
			Garrimex.Util.Module1.knl((Garrimex.Util.StateRecordBase*)(nativeReference));
			return;
		}
		public virtual unsafe void StopCurrentTransaction () {
			Garrimex.Util.Module1.knm((Garrimex.Util.StateRecordBase*)(nativeReference));
			return;
		}
		public virtual unsafe void StopAllTransactions () {
			Garrimex.Util.Module1.knn((Garrimex.Util.StateRecordBase*)(nativeReference));
			return;
		}
		public virtual unsafe void AddProgressProviderParentToCurrentTransaction (DotNetApiInterface.IProgressProvider pp) {
			// Same cast rule: pp must be a WProgressProvider, otherwise the call throws.
			Garrimex.Util.Module1.kno((Garrimex.Util.StateRecordBase*)(nativeReference),((WProgressProvider)(pp)).real());
			return;
		}
		public virtual unsafe void AddProgressProviderParentToAllTransactions (DotNetApiInterface.IProgressProvider pp) {
			Garrimex.Util.Module1.knp((Garrimex.Util.StateRecordBase*)(nativeReference),((WProgressProvider)(pp)).real());
			return;
		}
		public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction (DotNetApiInterface.IProgressProvider pp) {
			Garrimex.Util.Module1.knq(((Garrimex.Util.StateRecordBase*)(nativeReference)),((WProgressProvider)(pp)).real());
			return;
		}
		public virtual unsafe void RemoveProgressProviderParentFromAllTransactions (DotNetApiInterface.IProgressProvider pp) {
			Garrimex.Util.Module1.knr(((Garrimex.Util.StateRecordBase*)(nativeReference)),((WProgressProvider)(pp)).real());
			return;
		}
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual unsafe System.Boolean CanCurrentTransactionRun () {
			// Shared kns/knt checks on the StateRecordBase view of the device record.
			return Garrimex.Util.Module1.kns(((Garrimex.Util.StateRecordBase*)(nativeReference)));
		}
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual unsafe System.Boolean CanAllTransactionsRun () {
			return Garrimex.Util.Module1.knt(((Garrimex.Util.StateRecordBase*)(nativeReference)));
		}
	}
	internal partial class DomainMemberStateEventBridge {
		/// <summary>
		/// Managed handler that the bridge forwards events to; destruct resets it to null.
		/// </summary>
		private DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainMemberState, DotNetApiInterface.ADomainMemberHandlerData>> realDelegate;
		/// <summary>
		/// Normal GCHandle to this bridge, allocated in the constructor. While it is allocated the
		/// bridge stays reachable even when no managed code refers to it.
		/// </summary>
		private System.Runtime.InteropServices.GCHandle thisHandle;
		/// <summary>
		/// The delegates are stored in fields so they stay alive for as long as the bridge does.
		/// </summary>
		private DestructDelegate destructDelegate;
		private CallDelegate callDelegate;
		/// <summary>
		/// Clears the handler, then frees the handle. GCHandle.Free on a handle that is already
		/// freed throws InvalidOperationException, so destruct must run at most once per bridge.
		/// </summary>
		void destruct () {
			realDelegate=default(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainMemberState, DotNetApiInterface.ADomainMemberHandlerData>>);
			thisHandle.Free();
			return;
		}
		/// <summary>
		/// Allocates the self-handle before creating the delegates. callDelegate is bound to this
		/// bridge's call method.
		/// </summary>
		public unsafe DomainMemberStateEventBridge (DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainMemberState, DotNetApiInterface.ADomainMemberHandlerData>> realDel)
		{
			realDelegate=(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainMemberState, DotNetApiInterface.ADomainMemberHandlerData>>)(realDel);
			System.Runtime.InteropServices.GCHandle handle;
			handle=System.Runtime.InteropServices.GCHandle.Alloc(this);
			this.thisHandle=handle;
			this.destructDelegate=new DestructDelegate(destruct);
			this.callDelegate=new CallDelegate(call);
		}
		/// <summary>
		/// Receives a NativeMemberStateRecord pointer, which call is expected to turn into an event
		/// for realDelegate.
		/// </summary>
		public unsafe delegate void CallDelegate(Garrimex.Util.NativeMemberStateRecord* record);
		public delegate void DestructDelegate();
	}
	internal partial class DomainHandlerStateEventBridge {
		/// <summary>
		/// Handler for domain handler state events.
		/// </summary>
		private DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainHandlerState, DotNetApiInterface.ADomainHandlerData>> realDelegate;
		private System.Runtime.InteropServices.GCHandle thisHandle;
		private DestructDelegate destructDelegate;
		private CallDelegate callDelegate;
		/// <summary>
		/// Must run at most once, because it frees thisHandle.
		/// </summary>
		void destruct () {
			realDelegate=default(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainHandlerState, DotNetApiInterface.ADomainHandlerData>>);
			thisHandle.Free();
			return;
		}
		/// <summary>
		/// Same construction order as the other bridges: the handle first, then the destruct and
		/// call delegates.
		/// </summary>
		public unsafe DomainHandlerStateEventBridge (DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainHandlerState, DotNetApiInterface.ADomainHandlerData>> realDel)
		{
			realDelegate=(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainHandlerState, DotNetApiInterface.ADomainHandlerData>>)(realDel);
			System.Runtime.InteropServices.GCHandle handle;
			handle=System.Runtime.InteropServices.GCHandle.Alloc(this);
			this.thisHandle=handle;
			this.destructDelegate=new DestructDelegate(destruct);
			this.callDelegate=new CallDelegate(call);
		}
		/// <summary>
		/// Callback signature taking a NativeDomainHandlerStateRecord pointer.
		/// </summary>
		public unsafe delegate void CallDelegate(Garrimex.Util.NativeDomainHandlerStateRecord* record);
		public delegate void DestructDelegate();
	}
	internal partial class DomainDeviceStateEventBridge {
		/// <summary>
		/// Handler for domain device state events.
		/// </summary>
		private DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainDeviceState, DotNetApiInterface.ADomainDeviceData>> realDelegate;
		private System.Runtime.InteropServices.GCHandle thisHandle;
		private DestructDelegate destructDelegate;
		private CallDelegate callDelegate;
		/// <summary>
		/// Frees the self-handle, after which the bridge can be collected.
		/// </summary>
		void destruct () {
			realDelegate=default(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainDeviceState, DotNetApiInterface.ADomainDeviceData>>);
			thisHandle.Free();
			return;
		}
		/// <summary>
		/// Same handle-then-delegates construction as the other bridges.
		/// </summary>
		public unsafe DomainDeviceStateEventBridge (DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainDeviceState, DotNetApiInterface.ADomainDeviceData>> realDel)
		{
			realDelegate=(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainDeviceState, DotNetApiInterface.ADomainDeviceData>>)(realDel);
			System.Runtime.InteropServices.GCHandle handle;
			handle=System.Runtime.InteropServices.GCHandle.Alloc(this);
			this.thisHandle=handle;
			this.destructDelegate=new DestructDelegate(destruct);
			this.callDelegate=new CallDelegate(call);
		}
		/// <summary>
		/// Device callbacks carry the same record pointer type that DeviceStateRecordHandle wraps.
		/// </summary>
		public unsafe delegate void CallDelegate(Garrimex.Util.uq* record);
		public delegate void DestructDelegate();
	}
	internal partial class DomainGroupStateEventBridge {
		/// <summary>
		/// Handler for domain group state events.
		/// </summary>
		private DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData>> realDelegate;
		private System.Runtime.InteropServices.GCHandle thisHandle;
		private DestructDelegate destructDelegate;
		private CallDelegate callDelegate;
		/// <summary>
		/// Frees the self-handle; calling it twice throws.
		/// </summary>
		void destruct () {
			realDelegate=default(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData>>);
			thisHandle.Free();
			return;
		}
		/// <summary>
		/// Same construction order as the other bridges.
		/// </summary>
		public unsafe DomainGroupStateEventBridge (DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData>> realDel)
		{
			realDelegate=(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainGroupState, DotNetApiInterface.ADomainGroupData>>)(realDel);
			System.Runtime.InteropServices.GCHandle handle;
			handle=System.Runtime.InteropServices.GCHandle.Alloc(this);
			this.thisHandle=handle;
			this.destructDelegate=new DestructDelegate(destruct);
			this.callDelegate=new CallDelegate(call);
		}
		/// <summary>
		/// Group callbacks carry the NativeGroupStateRecord pointer type that
		/// GroupStateRecordHandle wraps.
		/// </summary>
		public unsafe delegate void CallDelegate(Garrimex.Util.NativeGroupStateRecord* record);
		public delegate void DestructDelegate();
	}
}
namespace CoreManagedWrapper {
	/// <summary>
	/// Copies drive handler state out of a native Data block into managed properties once, at
	/// construction. Later changes to the native block are not reflected here.
	/// </summary>
	internal class WDriveHandlerData:DotNetApiInterface.ADriveHandlerData {
		public unsafe WDriveHandlerData(Garrimex.API.DriveHandlerStates.Data* data):base(){
			// Reads the mount path by treating the start of the data block as an FSPath.
			MountPath=Garrimex.Util.Module1.hvj(((Garrimex.Util.FSPath*)(data)));
			Garrimex.Util.fs* result;
			// The result part lies 20 bytes into the block; the byte* cast makes this a byte
			// offset.
			result = (Garrimex.Util.fs*)((((System.Byte*)(data)+20)));
			// Error is always set. When kdm reports on the result, the native error from osx is
			// wrapped; otherwise an empty WGarrimexError is used, so Error is never null.
			if (Garrimex.Util.Module1.kdm(((Garrimex.Util.ResultBase*)(result)))) {
				Garrimex.Util.GarrimexError* nativeError;
				nativeError = Garrimex.Util.Module1.osx(((Garrimex.Util.ResultBase*)(result)));
				Error=new WGarrimexError(nativeError);
			} else {
				Error=new WGarrimexError();
			}
			System.Boolean working;
			// IsWorking is read from the whole data block through lcs, not from the result part.
			working=Garrimex.Util.Module1.lcs(data);
			IsWorking=working;
		}
	}
	internal class NativeDriveHandlerRef {
		/// <summary>
		/// Raw pointer to the native drive handler; stored without ownership or a null check.
		/// </summary>
		public unsafe Garrimex.API.ADriveHandler* nativeReference;
		public unsafe NativeDriveHandlerRef (Garrimex.API.ADriveHandler* obj) {
			nativeReference=obj;
		}
	}
	public partial class NativeAdxWrapper:System.IDisposable {
		/// <summary>
		/// Native object owned by this wrapper, allocated with 8 bytes rather than the 40 used by
		/// the other wrappers.
		/// </summary>
		protected unsafe Garrimex.Util.adx* nativeObject;
		protected long objNum;
		[return:System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe System.Boolean IsNativeAdxInvalid () {
			Garrimex.Util.adx* native;
			native = this.nativeObject;
			return native==null||Garrimex.Util.Module1.lcj(((Garrimex.Util.aem*)(native)),0);
		}
		/// <summary>
		/// Uses the same invalid test, so this throws NullReferenceException both for null and for
		/// a non-null object that lcj rejects.
		/// </summary>
		public unsafe Garrimex.Util.adx* GetNativeAdx () {
			if (IsNativeAdxInvalid()) {
				throw new System.NullReferenceException();
			}
			return ((Garrimex.Util.adx*)(nativeObject));
		}
		void ReleaseOnFinalize () {
			// Stack-trace saving is gated by Converters.nol() and the Deletion flag.
			if (Converters.nol()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		void ReleaseOnDispose () {
			if (Converters.nol()&&Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.Deletion)) {
				Converters.SaveStackTraceToFile(objNum);
			}
			forceDispose();
		}
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute]
		protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean disposing) {
			if (disposing) {
				ReleaseOnDispose();
			} else {
				ReleaseOnFinalize();
			}
		}
		public void Dispose () {
			// Release runs before finalization is suppressed.
			Dispose(true);
			System.GC.SuppressFinalize((object)this);
		}
		protected unsafe void AllocateNativeAdx (Garrimex.Util.adx* createFrom) {
			Garrimex.Util.adx* memory;
			Garrimex.Util.adx* created;
			memory = (Garrimex.Util.adx*)(Garrimex.Util.Module1.@new(((uint)(((long)(8)))&0xffffffff)));
			System.Boolean constructed=false;
			try {
				if (memory != null) {
					created=Garrimex.Util.Module1.njj(memory,createFrom);
				} else {
					created = null;
				}
				constructed=true;
			} finally {
				if (!constructed) {
					// Frees the 8-byte block only when njj threw.
					Garrimex.Util.Module1.delete((void*)(memory),((uint)(((long)(8)))&0xffffffff));
				}
			}
			this.nativeObject=created;
		}
		/// <summary>
		/// Allocation and registration happen here, so every subclass constructor that chains to
		/// this one gets both. Registration uses nol().
		/// </summary>
		public unsafe NativeAdxWrapper (Garrimex.Util.adx* createFrom){
			nativeObject=null;
			objNum=0;
			AllocateNativeAdx(((Garrimex.Util.adx*)(createFrom)));
			this.objNum=Converters.IncrementUnmanagedCount(this,Converters.nol());
		}
	}
	internal partial class DriveHandlerTransactionBridge:NativeAdxWrapper, DotNetApiInterface.ITransactionBridge<DotNetApiInterface.IConstDriveHandler, DotNetApiInterface.IDriveHandler> {
		/// <summary>
		/// Passes p straight to the base constructor, which builds the native object from it.
		/// </summary>
		public unsafe DriveHandlerTransactionBridge(Garrimex.Util.adx* p):base(p){
		}
	}
	internal class NativeAdhocRecordMapRef {
		/// <summary>
		/// Raw pointer to the native ad hoc record map; not owned and not null-checked.
		/// </summary>
		public unsafe Garrimex.Util.ady* nativeReference;
		public unsafe NativeAdhocRecordMapRef (Garrimex.Util.ady* obj) {
			nativeReference=obj;
		}
	}
	internal partial class AdhocStateRecordMap:NativeAdhocRecordMapRef, DotNetApiInterface.IConstStateRecordMapWithEvent<System.Collections.Generic.KeyValuePair<DotNetApiInterface.IRuntimeId, System.String>, DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AdhocState, DotNetApiInterface.AAdhocData>> {
		/// <summary>
		/// Get-only auto-properties can be assigned only in a constructor or initializer; otherwise
		/// Count reads 0 and Items reads null.
		/// </summary>
		public virtual System.UInt32 Count {
			get;
		}
		public virtual System.Collections.Generic.IDictionary<System.Collections.Generic.KeyValuePair<DotNetApiInterface.IRuntimeId, System.String>,DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AdhocState, DotNetApiInterface.AAdhocData>>> Items {
			get;
		}
	}
}
namespace Garrimex.Util {
	/// <summary>
	/// Fixed 8-byte sequential layout, so managed and native code see the same size for RunTimeID
	/// values passed by pointer.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size=8)]
	[System.Runtime.CompilerServices.NativeCppClassAttribute()]
	internal struct RunTimeID {
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public static unsafe void CopyFrom (Garrimex.Util.RunTimeID* destination, Garrimex.Util.RunTimeID* source) {
			Garrimex.Util.Module1.kzl(destination,source);
		}
	}
}
