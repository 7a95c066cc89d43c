/*
 * Defines abstract data carriers whose properties only subclasses can set, plus four sets of
 * extension methods that wrap lock handling. The ISharedOwner extensions are the base layer: each
 * takes a read or write lock, runs the caller's delegate on the locked object and releases the
 * lock through using, even if the delegate throws. The state-record and transaction-bridge
 * extensions first obtain a disposable owner (GetStateRecord or GetOwnedData) and then delegate to
 * that base layer. Each async variant runs the locked work inside Task.Run and keeps its outer
 * owner undisposed until the awaited work has finished.
 */
using System;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface {
    /// <summary>
    /// Both setters are protected, so only derived classes fill Name and FileType; other code can
    /// only read them.
    /// </summary>
    public abstract class IDirectoryChildrenData {
        public string Name {
            get;
            protected set;
        }

        public FileType FileType {
            get;
            protected set;
        }
    }

    public abstract class AGeneralUserData : AUserInfo {
        public IRuntimeId RecordID {
            get;
            protected set;
        }
    }

    public abstract class AUserData : AGeneralUserData {
        /// <summary>
        /// Can hold PermissionType.Unknown (128) as well as the 0 to 4 roles. A check such as
        /// CurrentPermission &gt;= PermissionType.Manager is therefore also true for Unknown.
        /// </summary>
        public PermissionType CurrentPermission {
            get;
            protected set;
        }

        public bool HasRmsCredentials {
            get;
            protected set;
        }
    }

    /// <summary>
    /// Base layer that the other extension classes in this namespace call into. The lock lives in
    /// the ILockedObject returned by GetReadLock or GetWriteLock, and disposing it at the end of
    /// each using block releases the lock.
    /// </summary>
    public static class ISharedOwnerExtensionMethods {
        /// <summary>
        /// Returns whatever valueGetter returns. If that is a reference into the locked object, any
        /// later use of it happens after the lock has been released.
        /// </summary>
        public static TValue ReadLockAction<ReadLockedT, TValue>(this IConstSharedOwner<ReadLockedT> sharedOwner, Func<ReadLockedT, TValue> valueGetter) {
            using(ILockedObject<ReadLockedT> lockedObject = sharedOwner.GetReadLock()) {
                return valueGetter(lockedObject.GetObject());
            }
        }

        public static void ReadLockAction<ReadLockedT>(this IConstSharedOwner<ReadLockedT> sharedOwner, Action<ReadLockedT> valueGetter) {
            using(ILockedObject<ReadLockedT> lockedObject = sharedOwner.GetReadLock()) {
                valueGetter(lockedObject.GetObject());
            }
        }

        /// <summary>
        /// Requires the full ISharedOwner, because only it supplies GetWriteLock. The delegate
        /// receives the WriteLockedT view, not ReadLockedT.
        /// </summary>
        public static TValue WriteLockAction<ReadLockedT, WriteLockedT, TValue>(this ISharedOwner<ReadLockedT, WriteLockedT> sharedOwner, Func<WriteLockedT, TValue> valueGetter) {
            using(ILockedObject<WriteLockedT> lockedObject = sharedOwner.GetWriteLock()) {
                return valueGetter(lockedObject.GetObject());
            }
        }

        public static void WriteLockAction<ReadLockedT, WriteLockedT>(this ISharedOwner<ReadLockedT, WriteLockedT> sharedOwner, Action<WriteLockedT> valueGetter) {
            using(ILockedObject<WriteLockedT> lockedObject = sharedOwner.GetWriteLock()) {
                valueGetter(lockedObject.GetObject());
            }
        }

        /// <summary>
        /// Task.Run moves lock acquisition, the delegate and the release onto a thread-pool thread,
        /// so the caller's thread does not wait for the lock. Exceptions from valueGetter surface
        /// at the await.
        /// </summary>
        public static async System.Threading.Tasks.Task<TValue> ReadLockActionAsync<ReadLockedT, TValue>(this IConstSharedOwner<ReadLockedT> sharedOwner, Func<ReadLockedT, TValue> valueGetter) {
            return await System.Threading.Tasks.Task.Run(() => {
                using(ILockedObject<ReadLockedT> lockedObject = sharedOwner.GetReadLock()) {
                    return valueGetter(lockedObject.GetObject());
                }
            });
        }

        public static async System.Threading.Tasks.Task ReadLockActionAsync<ReadLockedT>(this IConstSharedOwner<ReadLockedT> sharedOwner, Action<ReadLockedT> valueGetter) {
            await System.Threading.Tasks.Task.Run(() => {
                using(ILockedObject<ReadLockedT> lockedObject = sharedOwner.GetReadLock()) {
                    valueGetter(lockedObject.GetObject());
                }
            });
        }

        /// <summary>
        /// Same as the synchronous write variant, but run through Task.Run. The write lock is taken
        /// and released inside that one task.
        /// </summary>
        public static async System.Threading.Tasks.Task<TValue> WriteLockActionAsync<ReadLockedT, WriteLockedT, TValue>(this ISharedOwner<ReadLockedT, WriteLockedT> sharedOwner, Func<WriteLockedT, TValue> valueGetter) {
            return await System.Threading.Tasks.Task.Run(() => {
                using(ILockedObject<WriteLockedT> lockedObject = sharedOwner.GetWriteLock()) {
                    return valueGetter(lockedObject.GetObject());
                }
            });
        }

        public static async System.Threading.Tasks.Task WriteLockActionAsync<ReadLockedT, WriteLockedT>(this ISharedOwner<ReadLockedT, WriteLockedT> sharedOwner, Action<WriteLockedT> valueGetter) {
            await System.Threading.Tasks.Task.Run(() => {
                using(ILockedObject<WriteLockedT> lockedObject = sharedOwner.GetWriteLock()) {
                    valueGetter(lockedObject.GetObject());
                }
            });
        }
    }

    /// <summary>
    /// GetStateRecord hands out a disposable shared owner of the record. Each method here takes
    /// that owner's read lock through the base layer and disposes the owner afterwards.
    /// </summary>
    public static class IStateRecordedObjectExtensionMethods {
        public static TValue StateRecordAction<StateT, DataT, TValue>(this IStateRecordedObject<StateT, DataT> obj,Func<IStateRecord<StateT, DataT>,TValue> valueGetter) {
            using(IConstSharedOwner<IStateRecord<StateT, DataT>> sr = obj.GetStateRecord()) {
                return sr.ReadLockAction(valueGetter);
            }
        }

        public static void StateRecordAction<StateT, DataT>(this IStateRecordedObject<StateT, DataT> obj, Action<IStateRecord<StateT, DataT>> valueGetter) {
            using(IConstSharedOwner<IStateRecord<StateT, DataT>> sr = obj.GetStateRecord()) {
                sr.ReadLockAction(valueGetter);
            }
        }
        
        /// <summary>
        /// The using block spans the await, so the record owner is disposed only after the Task.Run
        /// read has completed.
        /// </summary>
        public static async System.Threading.Tasks.Task<TValue> StateRecordActionAsync<StateT, DataT, TValue>(this IStateRecordedObject<StateT, DataT> obj, Func<IStateRecord<StateT, DataT>, TValue> valueGetter) {
            using(IConstSharedOwner<IStateRecord<StateT, DataT>> sr = obj.GetStateRecord()) {
                return await sr.ReadLockActionAsync(valueGetter);
            }
        }

        public static async System.Threading.Tasks.Task StateRecordActionAsync<StateT, DataT>(this IStateRecordedObject<StateT, DataT> obj, Action<IStateRecord<StateT, DataT>> valueGetter) {
            using(IConstSharedOwner<IStateRecord<StateT, DataT>> sr = obj.GetStateRecord()) {
                await sr.ReadLockActionAsync(valueGetter);
            }
        }
    }

    /// <summary>
    /// Reaching the state record takes two steps. The constraint IConstT : IStateRecordedObject is
    /// what allows GetStateRecord to be called on the read-locked value.
    /// </summary>
    public static class IStateRecordedTransactionBridgeExtensionMethods {
        public static TValue StateRecordAction<IConstT, INonConstT, StateT, DataT, TValue>(this IStateRecordedTransactionBridge<IConstT, INonConstT, StateT, DataT> obj,Func<IStateRecord<StateT, DataT>, TValue> valueGetter) where IConstT : IStateRecordedObject<StateT, DataT> {
            using(ISharedOwner<IConstT, INonConstT> lockableObject = obj.GetOwnedData()) {
                // The owner's read lock is held only while GetStateRecord runs and is released
                // before the record's own read lock is taken, so the two locks are never held
                // together. The owner itself stays undisposed until the outer using ends.
                using(IConstSharedOwner<IStateRecord<StateT, DataT>> sr = lockableObject.ReadLockAction((IConstT rL) => rL.GetStateRecord())) {
                    return sr.ReadLockAction(valueGetter);
                }
            }
        }

        public static void StateRecordAction<IConstT, INonConstT, StateT, DataT>(this IStateRecordedTransactionBridge<IConstT, INonConstT, StateT, DataT> obj, Action<IStateRecord<StateT, DataT>> valueGetter) where IConstT : IStateRecordedObject<StateT, DataT> {
            using(ISharedOwner<IConstT, INonConstT> lockableObject = obj.GetOwnedData()) {
                 using(IConstSharedOwner<IStateRecord<StateT, DataT>> sr = lockableObject.ReadLockAction((rL) => rL.GetStateRecord())) {
                    sr.ReadLockAction(valueGetter);
                 }
            }
        }
        
        /// <summary>
        /// Performs two awaited Task.Run calls in sequence: one fetches the record under the
        /// owner's read lock, and the next runs valueGetter under the record's read lock. Both
        /// usings stay open across the awaits.
        /// </summary>
        public static async System.Threading.Tasks.Task<TValue> StateRecordActionAsync<IConstT, INonConstT, StateT, DataT, TValue>(this IStateRecordedTransactionBridge<IConstT, INonConstT, StateT, DataT> obj, Func<IStateRecord<StateT, DataT>, TValue> valueGetter) where IConstT : IStateRecordedObject<StateT, DataT> {
            using(ISharedOwner<IConstT, INonConstT> lockableObject = obj.GetOwnedData()) {
                using(IConstSharedOwner<IStateRecord<StateT, DataT>> sr = await lockableObject.ReadLockActionAsync((rL) => rL.GetStateRecord())) {
                    return await sr.ReadLockActionAsync(valueGetter);
                }
            }
        }

        public static async System.Threading.Tasks.Task StateRecordActionAsync<IConstT, INonConstT, StateT, DataT>(this IStateRecordedTransactionBridge<IConstT, INonConstT, StateT, DataT> obj, Action<IStateRecord<StateT, DataT>> valueGetter) where IConstT : IStateRecordedObject<StateT, DataT> {
            using(ISharedOwner<IConstT, INonConstT> lockableObject = obj.GetOwnedData()) {
                using(IConstSharedOwner<IStateRecord<StateT, DataT>> sr = await lockableObject.ReadLockActionAsync((rL) => rL.GetStateRecord())) {
                    await sr.ReadLockActionAsync(valueGetter);
                }
            }
        }
    }

    /// <summary>
    /// Each call fetches a fresh owner through GetOwnedData, forwards to the ISharedOwner layer of
    /// the same name, and disposes the owner once the delegate returns.
    /// </summary>
    public static class ITransactionBridgeExtensionMethods {
        public static TValue ReadLockAction<ReadLockedT, WriteLockedT, TValue>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Func<ReadLockedT, TValue> valueGetter) {
            using(ISharedOwner<ReadLockedT, WriteLockedT> sr = lockableObject.GetOwnedData()) {
                return sr.ReadLockAction(valueGetter);
            }
        }

        public static void ReadLockAction<ReadLockedT, WriteLockedT>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Action<ReadLockedT> valueGetter) {
            using(ISharedOwner<ReadLockedT, WriteLockedT> sr = lockableObject.GetOwnedData()) {
                sr.ReadLockAction(valueGetter);
            }
        }

        /// <summary>
        /// The write lock comes from the owned data that GetOwnedData returns, and that owner is
        /// disposed right after the delegate finishes.
        /// </summary>
        public static TValue WriteLockAction<ReadLockedT, WriteLockedT, TValue>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Func<WriteLockedT, TValue> valueGetter) {
            using(ISharedOwner<ReadLockedT, WriteLockedT> sr = lockableObject.GetOwnedData()) {
                return sr.WriteLockAction(valueGetter);
            }
        }

        public static void WriteLockAction<ReadLockedT, WriteLockedT>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Action<WriteLockedT> valueGetter) {
            using(ISharedOwner<ReadLockedT, WriteLockedT> sr = lockableObject.GetOwnedData()) {
                sr.WriteLockAction(valueGetter);
            }
        }
        
        /// <summary>
        /// Awaiting inside the using keeps the owned data alive until the background read
        /// completes; returning the task without awaiting would dispose it too early.
        /// </summary>
        public static async System.Threading.Tasks.Task<TValue> ReadLockActionAsync<ReadLockedT, WriteLockedT, TValue>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Func<ReadLockedT, TValue> valueGetter) {
            using(ISharedOwner<ReadLockedT, WriteLockedT> sr = lockableObject.GetOwnedData()) {
                return await sr.ReadLockActionAsync(valueGetter);
            }
        }

        public static async System.Threading.Tasks.Task ReadLockActionAsync<ReadLockedT, WriteLockedT>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Action<ReadLockedT> valueGetter) {
            using(ISharedOwner<ReadLockedT, WriteLockedT> sr = lockableObject.GetOwnedData()) {
                await sr.ReadLockActionAsync(valueGetter);
            }
        }

        public static async System.Threading.Tasks.Task<TValue> WriteLockActionAsync<ReadLockedT, WriteLockedT, TValue>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Func<WriteLockedT, TValue> valueGetter) {
            using(ISharedOwner<ReadLockedT, WriteLockedT> sr = lockableObject.GetOwnedData()) {
                return await sr.WriteLockActionAsync(valueGetter);
            }
        }

        public static async System.Threading.Tasks.Task WriteLockActionAsync<ReadLockedT, WriteLockedT>(this ITransactionBridge<ReadLockedT, WriteLockedT> lockableObject, Action<WriteLockedT> valueGetter) {
            using(ISharedOwner<ReadLockedT, WriteLockedT> sr = lockableObject.GetOwnedData()) {
                await sr.WriteLockActionAsync(valueGetter);
            }
        }
    }

    public abstract partial class ATresorData {
        /// <summary>
        /// Every property of ATresorData has a protected setter except IsPinned, so only derived
        /// classes fill this data.
        /// </summary>
        public IRuntimeId ID {
            get; protected set;
        }

        public string DisplayName {
            get; protected set;
        }

        public string OriginalName {
            get; protected set;
        }

        public string ContainerID {
            get; protected set;
        }

        public SpecialTresorType Type {
            get; protected set;
        }

        public ShareContainerAttribute Attributes {
            get; protected set;
        }

        public TresorPermissionType Permission {
            get; protected set;
        }

        public TresorMembershipState MembershipState {
            get; protected set;
        }

        /// <summary>
        /// The only publicly settable property here, which lets code outside the class hierarchy
        /// update the pin flag directly.
        /// </summary>
        public bool IsPinned {
            get; set;
        }

        /// <summary>
        /// Unsigned 64-bit, so it cannot go negative.
        /// </summary>
        public ulong SizeInBytes {
            get; protected set;
        }

        public string InviterEmail {
            get; protected set;
        }

        public string InviterFirstName {
            get; protected set;
        }

        public string InviterLastName {
            get; protected set;
        }

        public string InvitationMessage {
            get; protected set;
        }

        /// <summary>
        /// Both invitation dates are plain DateTime values with no offset attached.
        /// </summary>
        public DateTime InvitationDate {
            get; protected set;
        }

        public DateTime InvitationExpirationDate {
            get; protected set;
        }

        public TresorDrmStates RmsState {
            get; protected set;
        }

        public bool IsMounted {
            get; protected set;
        }

        public bool WasMounted {
            get; protected set;
        }

        public string MountPath {
            get; protected set;
        }

        public string DataCenterName {
            get; protected set;
        }

        /// <summary>
        /// Signed 64-bit, unlike SizeInBytes.
        /// </summary>
        public long FileChangestamp {
            get; protected set;
        }

        public bool IsExcludedFromRecentsWall {
            get; protected set;
        }

        /// <summary>
        /// Separate flags for file and directory live links, matching the relPath that
        /// CreateLiveLink takes.
        /// </summary>
        public bool CanCreateFileLiveLink {
            get; protected set;
        }

        public bool CanCreateDirectoryLiveLink {
            get; protected set;
        }
    }
}
