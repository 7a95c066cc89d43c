/*
 * Presents a native brm state record as IStateRecord<UpdaterState, AUpdaterData> by forwarding
 * each member to a Module1 function on the held pointer. The transaction and progress members cast
 * that pointer to StateRecordBase* first. The wrapper frees nothing, so the record must outlive
 * it.
 */
using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;
using Garrimex.API.UpdaterStates;

namespace CoreManagedWrapper
{
    unsafe partial class StateRecordWrapper2 : NativeReferenceHolder2, IStateRecord<UpdaterState, AUpdaterData>
    {
        public StateRecordWrapper2(brm* obj) : base(obj) { }

        /// <summary>
        /// Every read builds a new WUpdaterData over the memory that starts 128 bytes past the
        /// record pointer.
        /// </summary>
        public virtual AUpdaterData Data => new WUpdaterData((Garrimex.API.UpdaterStates.Data*)((byte*)nativeReference + 128));

        public virtual bool IsInTransaction => Module1.knj((StateRecordBase*)nativeReference);

        /// <summary>
        /// The array is produced by passing moq's result through jgy.
        /// </summary>
        public virtual UpdaterState[] TransactionStates => Module1.jgy(Module1.moq(nativeReference));

        public virtual double Progress => Module1.knk((StateRecordBase*)nativeReference);

        public virtual bool IsInState(UpdaterState state) => Module1.mop(nativeReference, state);

        public virtual UpdaterState GetLastStableState() => Module1.mon(nativeReference);
        public virtual UpdaterState GetState() => Module1.moo(nativeReference);

        public virtual void StartAllTransactions() => Module1.knl((StateRecordBase*)nativeReference);

        public virtual void StopCurrentTransaction() => Module1.knm((StateRecordBase*)nativeReference);

        public virtual void StopAllTransactions() => Module1.knn((StateRecordBase*)nativeReference);

        /// <summary>
        /// pp must be a WProgressProvider. Any other implementation throws InvalidCastException,
        /// and null throws NullReferenceException at real(). The same holds for the three methods
        /// below.
        /// </summary>
        public virtual void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp) => Module1.kno((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        public virtual void AddProgressProviderParentToAllTransactions(IProgressProvider pp) => Module1.knp((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        public virtual void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp) => Module1.knq((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        public virtual void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp) => Module1.knr((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        public virtual bool CanCurrentTransactionRun() => Module1.kns((StateRecordBase*)nativeReference);
        public virtual bool CanAllTransactionsRun() => Module1.knt((StateRecordBase*)nativeReference);
    }
}
