/*
 * Reads the state record of the data held by a transaction bridge in two lock steps. The bridge's
 * owned-data handle is fetched first, and its read lock is held only while GetStateRecord runs.
 * The record's own owner is then read-locked for the callback. Handles are disposed innermost
 * first: the record owner, then the owned-data handle.
 */
using System;
using System.Threading.Tasks;
using DotNetApiInterface;

namespace WinGuiV4
{
    public static class IStateRecordedTransactionBridgeExtensionMethods
    {
        /// <summary>
        /// The where clause lets the read-locked owned data be asked for its state record directly
        /// inside the lock lambda.
        /// </summary>
        public static TValue StateRecordAction<IConstT, INonConstT, StateT, DataT, TValue>(this IStateRecordedTransactionBridge<IConstT, INonConstT, StateT, DataT> obj,
            Func<IStateRecord<StateT, DataT>, TValue> valueGetter)
            where IConstT : IStateRecordedObject<StateT, DataT>
        {
            using (ISharedOwner<IConstT, INonConstT> ownedData = obj.GetOwnedData())
            {
                // The read lock on the owned data ends when this call returns. The callback below
                // therefore runs under the record's lock alone, while the outer handle is still
                // held and not yet disposed.
                using (IConstSharedOwner<IStateRecord<StateT, DataT>> sr = ownedData.ReadLockAction(rL => rL.GetStateRecord()))
                {
                    return sr.ReadLockAction(valueGetter);
                }
            }
        }
        public static void StateRecordAction<IConstT, INonConstT, StateT,DataT>(this IStateRecordedTransactionBridge<IConstT,INonConstT,StateT,DataT> obj, Action<IStateRecord<StateT,DataT>> valueGetter)
            where IConstT : IStateRecordedObject<StateT,DataT>
        {
            using (ISharedOwner<IConstT, INonConstT> ownedData = obj.GetOwnedData())
            {
                using (IConstSharedOwner<IStateRecord<StateT, DataT>> sr = ownedData.ReadLockAction(rL => rL.GetStateRecord()))
                {
                    sr.ReadLockAction(valueGetter);
                }
            }
        }

        public static async Task<TValue> StateRecordActionAsync<IConstT, INonConstT, StateT, DataT, TValue>(this IStateRecordedTransactionBridge<IConstT, INonConstT, StateT, DataT> obj,
    Func<IStateRecord<StateT, DataT>, TValue> valueGetter)
    where IConstT : IStateRecordedObject<StateT, DataT>
        {
            using (ISharedOwner<IConstT, INonConstT> ownedData = obj.GetOwnedData())
            {
                // Both lock steps run on thread-pool threads in sequence: the record owner is
                // fetched in one Task.Run and read in another, and the owned data is not locked
                // during the second step.
                using (IConstSharedOwner<IStateRecord<StateT, DataT>> sr = await ownedData.ReadLockActionAsync(rL => rL.GetStateRecord()))
                {
                    return await sr.ReadLockActionAsync(valueGetter);
                }
            }
        }
        public static async Task StateRecordActionAsync<IConstT, INonConstT, StateT, DataT>(this IStateRecordedTransactionBridge<IConstT, INonConstT, StateT, DataT> obj, Action<IStateRecord<StateT, DataT>> valueGetter)
            where IConstT : IStateRecordedObject<StateT, DataT>
        {
            using (ISharedOwner<IConstT, INonConstT> ownedData = obj.GetOwnedData())
            {
                using (IConstSharedOwner<IStateRecord<StateT, DataT>> sr = await ownedData.ReadLockActionAsync(rL => rL.GetStateRecord()))
                {
                    await sr.ReadLockActionAsync(valueGetter);
                }
            }
        }



    }
}
