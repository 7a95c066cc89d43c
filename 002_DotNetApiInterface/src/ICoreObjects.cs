using System;
using System.Collections.Generic;

namespace DotNetApiInterface
{
    /// Base of every object that wraps an object of the core.
    public interface ICoreObject
    {
    }

    /// Base of every object that the core hands out by reference (valid while the owner's lock is held).
    public interface ICoreObjectReference
    {
    }

    /// Shared owner that gives read (const) access only.
    public interface IConstSharedOwner<ReadLockedT> : ICoreObject, IDisposable
    {
        ILockedObject<ReadLockedT> GetReadLock();
    }

    /// Subscription to an event of the core; the delegate is called until Disconnect().
    public interface IConnection : ICoreObject, IDisposable
    {
        void Disconnect();
        void DelayedDisconnect();
        bool IsConnected();
    }

    /// Transaction bridge whose read-locked object carries a state record.
    public interface IStateRecordedTransactionBridge<IConstT, INonConstT, StateT, DataT> : ITransactionBridge<IConstT, INonConstT>
        where IConstT : IStateRecordedObject<StateT, DataT>
    {
    }

    /// Map of state records that reports insertions and deletions.
    public interface IConstStateRecordMapWithEvent<KeyT, ValueT>
    {
        uint Count { get; }
        IDictionary<KeyT, IConstSharedOwner<ValueT>> Items { get; }
    }

    /// Sorted set that reports insertions and deletions.
    public interface IConstSetWithEvent<T>
    {
        uint Count { get; }
        SortedSet<T> Items { get; }
        IConnection OnElementInserted(TEventDelegate<T> deleg);
        IConnection BeforeElementDeleted(TEventDelegate<T> deleg);
    }
}
