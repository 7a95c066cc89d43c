/*
 * Runs a caller's read or write callback against an ITransactionBridge without the caller handling
 * the owned-data object. Each method calls GetOwnedData and forwards the callback to the matching
 * ReadLockAction or WriteLockAction member of the returned object. The using block then disposes
 * that object, whether the callback returns or throws. Both sync and async forms come as Func
 * overloads that return a value and Action overloads that return nothing.
 */
using DotNetApiInterface;
using System;
using System.Threading.Tasks;

namespace WinGuiV4
{
    public static class ITransactionBridgeExtensionMethods
    {
        /// <summary>
        /// The return sits inside the using block, so the owned data is disposed only after the
        /// forwarded call has produced its value.
        /// </summary>
        public static TValue ReadLockAction<ReadLockedT, WriteLockedT, TValue>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Func<ReadLockedT, TValue> valueGetter) {
            using (var lockedObj = lockableObject.GetOwnedData()) {
                return lockedObj.ReadLockAction(valueGetter);
            }
        }

        public static void ReadLockAction<ReadLockedT, WriteLockedT>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Action<ReadLockedT> valueGetter)
        {
            using (var lockedObj = lockableObject.GetOwnedData()) {
                lockedObj.ReadLockAction(valueGetter);
            }
        }

        /// <summary>
        /// Same pattern as the read overloads, except that the callback gets the WriteLockedT form
        /// through WriteLockAction.
        /// </summary>
        public static TValue WriteLockAction<ReadLockedT, WriteLockedT, TValue>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Func<WriteLockedT, TValue> valueGetter)
        {
            using (var lockedObj = lockableObject.GetOwnedData()) {
                return lockedObj.WriteLockAction(valueGetter);
            }
        }

        public static void WriteLockAction<ReadLockedT, WriteLockedT>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Action<WriteLockedT> valueGetter)
        {
            using (var lockedObj = lockableObject.GetOwnedData()) {
                lockedObj.WriteLockAction(valueGetter);
            }
        }

        public static async Task<TValue> ReadLockActionAsync<ReadLockedT, WriteLockedT, TValue>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Func<ReadLockedT, TValue> valueGetter)
        {
            using (var lockedObj = lockableObject.GetOwnedData()) {
                // The await sits inside the using block, so disposal waits until the forwarded
                // task finishes. Returning the task without awaiting would dispose the owned data
                // while the callback might still be running.
                return await lockedObj.ReadLockActionAsync(valueGetter);
            }
        }

        public static async Task ReadLockActionAsync<ReadLockedT, WriteLockedT>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Action<ReadLockedT> valueGetter)
        {
            using (var lockedObj = lockableObject.GetOwnedData()) {
                await lockedObj.ReadLockActionAsync(valueGetter);
            }
        }

        public static async Task<TValue> WriteLockActionAsync<ReadLockedT, WriteLockedT, TValue>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Func<WriteLockedT, TValue> valueGetter)
        {
            using (var lockedObj = lockableObject.GetOwnedData()) {
                return await lockedObj.WriteLockActionAsync(valueGetter);
            }
        }

        public static async Task WriteLockActionAsync<ReadLockedT, WriteLockedT>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Action<WriteLockedT> valueGetter)
        {
            using (var lockedObj = lockableObject.GetOwnedData()) {
                // Awaited for the same reason as the async read variants, so the owned data stays
                // undisposed until the write task completes.
                await lockedObj.WriteLockActionAsync(valueGetter);
            }
        }
    }
}
