using System;

namespace DotNetApiInterface
{
    /// A const method may only alter interior mutability, like shared states without state transition.
    /// @note Dispose() behaves like ReadLockedIStateRecord / DataLockedIStateRecord::Dispose(), but does not check any locks nor state transitions.
    public interface ISharedOwner<ReadLockedT, WriteLockedT> : IConstSharedOwner<ReadLockedT>, ICoreObject, IDisposable
    {
        /// <summary>
        /// Write access for methods that change state. Read-only callers take the read lock from
        /// IConstSharedOwner instead.
        /// </summary>
        ILockedObject<WriteLockedT> GetWriteLock();
    }
}
