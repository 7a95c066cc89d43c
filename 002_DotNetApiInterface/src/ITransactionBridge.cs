using System;

namespace DotNetApiInterface
{
    /// How to handle locking and shared data.
    /// - The ISharedOwner object itself is safe. (references are atomic, but can be changed from other thread)
    ///   - Transactions can share the same object instance so they can interact with each other:
    ///     - e.g. the owner of the shared data can invalidate it, to disable acces from the outstanding transactions.
    /// - ISharedOwner::GetReadLock() : ReadLock to be used by Const (read only) methods of an object ISharedOwner::Get()
    /// - ISharedOwner::GetWriteLock() : WriteLock to be used by other (non-const, state changing) methods of ISharedOwner::Get() object
    ///   - RwLock must still be acquired to access inernal state.
    /// - Read/WriteLock is not needed in external modules (FFI), they can lock the interior of their ISharedOwner<DataType> object if needed.
    public interface ITransactionBridge<ReadLockedT, WriteLockedT> : ICoreObject, IDisposable
    {
        /// Get owned data (dereference arc) wrapper.
        ISharedOwner<ReadLockedT, WriteLockedT> GetOwnedData();
    }
}
