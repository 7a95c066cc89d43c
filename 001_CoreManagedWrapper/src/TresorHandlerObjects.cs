using System;
using System.Collections.Generic;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// The tresor handler under its read or write lock (IConstTresorHandler, ITresorHandler): the lock stands for the
// handler; its tresor-state map, and state records with their owner and lock. The first commit has no classes for
// these; their native handles (a shared pointer to the core object) have the layout of the recents wall's, whose
// native bases they use.
namespace CoreManagedWrapper
{
	unsafe partial class ReadLockedTresorHandle : IConstTresorHandler
	{
		public virtual IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<TresorState, ATresorData>> GetTresorStates()
		{
			return LockedTresorHandler.GetTresorStates(this.nativeObject);
		}

		public virtual IGarrimexError GetTresor(IRuntimeId tresorId, out ITresorTransactions tresor)
		{
			return LockedTresorHandler.GetTresor(this.nativeObject, tresorId, out tresor);
		}

		public virtual IGarrimexError GetTresorIDFromLocalPath(string localPath, out IRuntimeId tresorId, out string relPath)
		{
			return LockedTresorHandler.GetTresorIDFromLocalPath(this.nativeObject, localPath, out tresorId, out relPath);
		}

		public virtual IConstSharedOwner<IStateRecord<TresorHandlerState, ATresorHandlerData>> GetStateRecord()
		{
			return LockedTresorHandler.GetStateRecord(this.nativeObject);
		}
	}

	unsafe partial class WriteLockedTresorHandle : ITresorHandler
	{
		public virtual IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<TresorState, ATresorData>> GetTresorStates()
		{
			return LockedTresorHandler.GetTresorStates(this.nativeObject);
		}

		public virtual IGarrimexError GetTresor(IRuntimeId tresorId, out ITresorTransactions tresor)
		{
			return LockedTresorHandler.GetTresor(this.nativeObject, tresorId, out tresor);
		}

		public virtual IGarrimexError GetTresorIDFromLocalPath(string localPath, out IRuntimeId tresorId, out string relPath)
		{
			return LockedTresorHandler.GetTresorIDFromLocalPath(this.nativeObject, localPath, out tresorId, out relPath);
		}

		public virtual IConstSharedOwner<IStateRecord<TresorHandlerState, ATresorHandlerData>> GetStateRecord()
		{
			return LockedTresorHandler.GetStateRecord(this.nativeObject);
		}
	}

	internal static unsafe class LockedTresorHandler
	{
		public static IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<TresorState, ATresorData>> GetTresorStates(void* handle)
		{
			return new TresorStateMap(Module1.TresorHandler_GetTresorStates(handle));
		}

		public static IGarrimexError GetTresor(void* handle, IRuntimeId tresorId, out ITresorTransactions tresor)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Garrimex.Util.TransactionBridge nativeTresor;
			Module1.kzl(&id, tresorId.Id);
			Module1.TresorHandler_GetTresor(&r, handle, &id, &nativeTresor);
			tresor = Module1.kdm(&r) ? null : new WTresorTransactions(&nativeTresor);
			return Module1.WrapResult(&r);
		}

		public static IGarrimexError GetTresorIDFromLocalPath(void* handle, string localPath, out IRuntimeId tresorId, out string relPath)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			std.fp path;
			std.fp nativeRelPath;
			Module1.ToCppString(&path, localPath);
			Module1.TresorHandler_GetTresorIDFromLocalPath(&r, handle, &path, &id, &nativeRelPath);
			tresorId = new WRuntimeId(&id);
			relPath = Module1.ToManagedString(&nativeRelPath);
			Module1.hcd(&path, true, 0u);
			Module1.hcd(&nativeRelPath, true, 0u);
			return Module1.WrapResult(&r);
		}

		public static IConstSharedOwner<IStateRecord<TresorHandlerState, ATresorHandlerData>> GetStateRecord(void* handle)
		{
			Garrimex.Util.aqp owner;
			return new CoreStateOwner<TresorHandlerState, ATresorHandlerData>(Module1.Object_GetStateRecord(&owner, handle), p => new WTresorHandlerData((Garrimex.API.TresorHandlerStates.Data*)p));
		}
	}

	internal unsafe class TresorStateMap : IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<TresorState, ATresorData>>
	{
		public Garrimex.Util.aqo* nativeReference;

		public TresorStateMap(Garrimex.Util.aqo* obj)
		{
			this.nativeReference = obj;
			this.Items = Module1.StateRecordMap_Items<IRuntimeId, IConstSharedOwner<IStateRecord<TresorState, ATresorData>>>(obj);
			this.Count = (uint)this.Items.Count;
		}

		public virtual uint Count { get; }

		public virtual IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<TresorState, ATresorData>>> Items { get; }
	}

	/// <summary>
	/// A state record of the core that the first commit has no wrapper classes for (the tresor handler's, the message
	/// handler's): its shared owner, read lock and record; the record's data is read by the given W*Data converter.
	/// </summary>
	internal unsafe class CoreStateOwner<S, D> : NativeObjectBase3, IConstSharedOwner<IStateRecord<S, D>> where S : unmanaged
	{
		private readonly Func<IntPtr, D> data;

		public CoreStateOwner(Garrimex.Util.aqp* p, Func<IntPtr, D> data) : base(p)
		{
			this.data = data;
		}

		public virtual ILockedObject<IStateRecord<S, D>> GetReadLock()
		{
			Garrimex.Util.aqt nativeLock;
			return new CoreStateLock<S, D>(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this, this.data);
		}
	}

	internal unsafe class CoreStateLock<S, D> : RecentsWallStateHandleBase, ILockedObject<IStateRecord<S, D>> where S : unmanaged
	{
		private IConstSharedOwner<IStateRecord<S, D>> owner;
		private readonly Func<IntPtr, D> data;

		public CoreStateLock(Garrimex.Util.aqt* p, IConstSharedOwner<IStateRecord<S, D>> owner, Func<IntPtr, D> data) : base(p)
		{
			this.owner = owner;
			this.data = data;
			Converters.IncrementReadLockCount();
		}

		public override void forceDispose()
		{
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}

		public virtual IStateRecord<S, D> GetObject()
		{
			return new CoreStateRecord<S, D>((Garrimex.Util.aqu*)Module1.Lock_GetObject(this.nativeObject), this.data);
		}
	}

	internal unsafe class CoreStateRecord<S, D> : StateRecordNativeRef2, IStateRecord<S, D> where S : unmanaged
	{
		private readonly Func<IntPtr, D> data;

		public CoreStateRecord(Garrimex.Util.aqu* obj, Func<IntPtr, D> data) : base(obj)
		{
			this.data = data;
		}

		private Garrimex.Util.StateRecordBase* Record
		{
			get { return (Garrimex.Util.StateRecordBase*)this.nativeReference; }
		}

		public virtual D Data
		{
			get { return this.data((IntPtr)((byte*)this.nativeReference + 128)); }
		}

		public virtual bool IsInTransaction
		{
			get { return Module1.knj(this.Record); }
		}

		public virtual S[] TransactionStates
		{
			get { return Module1.StateRecord_TransactionStates<S>(this.Record); }
		}

		public virtual double Progress
		{
			get { return Module1.knk(this.Record); }
		}

		public virtual bool IsInState(S state)
		{
			return Module1.StateRecord_GetState<S>(this.Record).Equals(state);
		}

		public virtual S GetState()
		{
			return Module1.StateRecord_GetState<S>(this.Record);
		}

		public virtual S GetLastStableState()
		{
			return Module1.StateRecord_GetLastStableState<S>(this.Record);
		}

		public virtual void StartAllTransactions()
		{
			Module1.knl(this.Record);
		}

		public virtual void StopCurrentTransaction()
		{
			Module1.knm(this.Record);
		}

		public virtual void StopAllTransactions()
		{
			Module1.knn(this.Record);
		}

		public virtual void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp)
		{
			Module1.kno(this.Record, Module1.ToNativeProgressProvider(pp));
		}

		public virtual void AddProgressProviderParentToAllTransactions(IProgressProvider pp)
		{
			Module1.knp(this.Record, Module1.ToNativeProgressProvider(pp));
		}

		public virtual void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp)
		{
			Module1.knq(this.Record, Module1.ToNativeProgressProvider(pp));
		}

		public virtual void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp)
		{
			Module1.knr(this.Record, Module1.ToNativeProgressProvider(pp));
		}

		public virtual bool CanCurrentTransactionRun()
		{
			return Module1.kns(this.Record);
		}

		public virtual bool CanAllTransactionsRun()
		{
			return Module1.knt(this.Record);
		}

		public virtual IConnection OnProgressChanged(TEventDelegate<double> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnProgressChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}

		public virtual IConnection OnChanged(TEventDelegate<IStateRecord<S, D>> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}
	}
}
