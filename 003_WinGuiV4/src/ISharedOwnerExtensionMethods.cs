/*
 * Runs a caller's callback on the object guarded by a shared owner while holding that owner's read
 * or write lock. Each method gets the lock handle, passes the object the handle exposes to the
 * callback, and disposes the handle when the callback returns or throws, so the lock never
 * outlives the call. The async forms do the same steps inside Task.Run and let the caller await
 * the outcome.
 */
using System;
using System.Threading.Tasks;
using DotNetApiInterface;

namespace WinGuiV4
{
    public static class ISharedOwnerExtensionMethods
    {
        /// <summary>
        /// This is the read form that returns a result. Whatever the getter returns is handed back
        /// only after the lock handle has been disposed, so a returned reference to the locked
        /// object is no longer covered by the lock.
        /// </summary>
        public static TValue ReadLockAction<ReadLockedT,TValue>(this IConstSharedOwner<ReadLockedT> sharedOwner,
            Func<ReadLockedT, TValue> valueGetter)
        {
            using (var locked = sharedOwner.GetReadLock())
            {
                return valueGetter(locked.GetObject());
            }

        }
        public static void ReadLockAction<ReadLockedT>(this IConstSharedOwner<ReadLockedT> sharedOwner,
    Action<ReadLockedT> valueGetter)
        {
            using (var locked = sharedOwner.GetReadLock())
            {
                valueGetter(locked.GetObject());
            }

        }

        /// <summary>
        /// The write form needs the two-type owner, not the const one, and the getter receives the
        /// write-locked view instead of the read view.
        /// </summary>
        public static TValue WriteLockAction<ReadLockedT, WriteLockedT, TValue>(this ISharedOwner<ReadLockedT,WriteLockedT> sharedOwner,
            Func<WriteLockedT, TValue> valueGetter)
        {
            using (var locked = sharedOwner.GetWriteLock())
            {
                return valueGetter(locked.GetObject());
            }

        }
        public static void WriteLockAction<ReadLockedT, WriteLockedT>(this ISharedOwner<ReadLockedT, WriteLockedT> sharedOwner,
    Action<WriteLockedT> valueGetter)
        {
            using (var locked = sharedOwner.GetWriteLock())
            {
                valueGetter(locked.GetObject());
            }

        }

        public static async Task<TValue> ReadLockActionAsync<ReadLockedT, TValue>(this IConstSharedOwner<ReadLockedT> sharedOwner,
            Func<ReadLockedT, TValue> valueGetter)
        {
            // The lock is taken, used and released entirely on the thread-pool thread that runs
            // this lambda. Awaiting only waits for that work, and an exception thrown by the
            // getter surfaces at the await.
            return await Task.Run(()=>
            {
                using (var locked = sharedOwner.GetReadLock())
                {
                    return valueGetter(locked.GetObject());
                }
            });
        }

        public static async Task ReadLockActionAsync<ReadLockedT>(this IConstSharedOwner<ReadLockedT> sharedOwner,
            Action<ReadLockedT> valueGetter)
        {
            await Task.Run(()=>
            {
                using (var locked = sharedOwner.GetReadLock())
                {
                    valueGetter(locked.GetObject());
                }
            });
        }

        public static async Task<TValue> WriteLockActionAsync<ReadLockedT, WriteLockedT, TValue>(this ISharedOwner<ReadLockedT, WriteLockedT> sharedOwner,
            Func<WriteLockedT, TValue> valueGetter)
        {
            return await Task.Run(()=>
            {
                using (var locked = sharedOwner.GetWriteLock())
                {
                    return valueGetter(locked.GetObject());
                }
            });

        }
        public static async Task WriteLockActionAsync<ReadLockedT, WriteLockedT>(this ISharedOwner<ReadLockedT, WriteLockedT> sharedOwner,
    Action<WriteLockedT> valueGetter)
        {
            await Task.Run(()=>
            {
                using (var locked = sharedOwner.GetWriteLock())
                {
                    valueGetter(locked.GetObject());
                }
            });

        }

    }
}
