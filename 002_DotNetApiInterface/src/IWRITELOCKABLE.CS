using System;

namespace DotNetApiInterface
{
    /// <summary>
    /// An interface for classes that synchronize all their interface operations using a <see cref="ReaderWriterLockSlim">ReaderWriterLockSlim (RWL)</see>,
    /// of which this interface wants to expose an operation for allowing write access. The <see cref="IWriteLockable.GetWriteLock()">GetWriteLock</see>
    /// method will expose the RWL's write-lock feature and return a wrapper object for the actual functionality of the class, that relies on
    /// the RWL to synchronize access to its state. The wrapper object will forward all the functionality to the actual class while providing
    /// a means of accessing  the state of the class, which will remain locked until the wrapper object gets disposed.
    /// </summary>
    /// <typeparam name="T">The type of the wrapper object for write access whose type is based on the type's write portion of the object's interface</typeparam>
    public interface IWriteLockable<T> where T : IDisposable
    {
        /// <summary>
        /// Returns a wrapper object that uses the RWL's write-lock functionality to guarantee synchronized access and preservation of the state
        /// of the object that the <see cref="ReaderWriterLockSlim">RWL</see> protects. The wrapper object will remain locked until
        /// <see cref="IDisposable.Dispose">Dispose</see> is called on the object, which causes the release of the underlying RWL's write-lock test.
        /// </summary>
        /// <returns>The wrapper object based on the write portion of the implementing classes' interface</returns>
        T GetWriteLock();
    }
}
