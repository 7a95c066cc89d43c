/*
 * Gives one-call read access to an object's state record. The record's owner handle is fetched
 * from the object, read-locked through the shared-owner helpers for the callback, and then
 * disposed. The record lock is released before the handle is disposed, because the lock lives and
 * ends inside the helper call.
 */
using System;
using System.Threading.Tasks;
using DotNetApiInterface;

namespace WinGuiV4
{
    public static class IStateRecordedObjectExtensionMethods
    {
        public static TValue StateRecordAction<StateT,DataT,TValue>(this IStateRecordedObject<StateT,DataT> obj, Func<IStateRecord<StateT,DataT>,TValue> valueGetter)
        {
            using (IConstSharedOwner<IStateRecord<StateT, DataT>> sr = obj.GetStateRecord())
            {
                return sr.ReadLockAction(valueGetter);
            }
        }
        public static void StateRecordAction<StateT, DataT>(this IStateRecordedObject<StateT, DataT> obj, Action<IStateRecord<StateT, DataT>>valueGetter)
        {
            using (IConstSharedOwner<IStateRecord<StateT, DataT>> sr = obj.GetStateRecord())
            {
                sr.ReadLockAction(valueGetter);
            }
        }

        public static async Task<TValue> StateRecordActionAsync<StateT, DataT,TValue>(this IStateRecordedObject<StateT, DataT> obj, Func<IStateRecord<StateT, DataT>,TValue> valueGetter)
        {
            using (IConstSharedOwner<IStateRecord<StateT, DataT>> sr = obj.GetStateRecord())
            {
                // Because the using block wraps the await, the owner handle stays alive until the
                // background read finishes and is disposed afterwards, even when the getter
                // throws.
                return await sr.ReadLockActionAsync(valueGetter);
            }
        }
        public static async Task StateRecordActionAsync<StateT, DataT>(this IStateRecordedObject<StateT, DataT> obj, Action<IStateRecord<StateT,DataT>> valueGetter)
        {
            using (IConstSharedOwner<IStateRecord<StateT, DataT>> sr = obj.GetStateRecord())
            {
                await sr.ReadLockActionAsync(valueGetter);
            }
        }

    }
}
