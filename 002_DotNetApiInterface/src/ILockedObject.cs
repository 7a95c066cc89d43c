/*
 * Disposable holder that gives access to an object held under a lock.
 */
using System;

namespace DotNetApiInterface
{
    public interface ILockedObject<ILockedT> : ICoreObject, IDisposable
    {
        ILockedT GetObject();
    }
}
