/*
 * Implements IStateRecord<RecentsWallState, ARecentsWallData> over the raw aqu pointer held in the
 * StateRecordNativeRef2 base. Every member forwards to a Module1 function. The transaction,
 * progress and run-check calls see the record through a StateRecordBase* cast. IsInState,
 * GetLastStableState, GetState and TransactionStates pass nativeReference unchanged. No member
 * here allocates or frees the native record.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    internal unsafe partial class RecentsWallStateRecord : StateRecordNativeRef2, DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>
    {
        public virtual DotNetApiInterface.ARecentsWallData Data
        {
            get
            {
                // The data sits 128 bytes into the native record. For a record at address 0x2000,
                // the wrapper gets 0x2080. Each get builds a new WRecentsWallData, so two reads
                // return two distinct objects over the same memory.
                return new WRecentsWallData((Garrimex.API.RecentsWallStates.Data*)((byte*)this.nativeReference + 128));
            }
        }
        public virtual bool IsInTransaction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.knj((Garrimex.Util.StateRecordBase*)this.nativeReference);
            }
        }
        public virtual DotNetApiInterface.Enums.RecentsWallState[] TransactionStates
        {
            get
            {
                // The result of lnb is passed straight to igp, and igp's return value is the array
                // handed to the caller.
                return Module1.igp(Module1.lnb(this.nativeReference));
            }
        }
        public virtual double Progress
        {
            get
            {
                return Module1.knk((Garrimex.Util.StateRecordBase*)this.nativeReference);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsInState(DotNetApiInterface.Enums.RecentsWallState state)
        {
            // The managed enum value goes to lna unchanged, alongside the raw record pointer.
            return Module1.lna(this.nativeReference, state);
        }
        public virtual DotNetApiInterface.Enums.RecentsWallState GetLastStableState()
        {
            return Module1.lmy(this.nativeReference);
        }
        public virtual DotNetApiInterface.Enums.RecentsWallState GetState()
        {
            return Module1.lmz(this.nativeReference);
        }
        public virtual void StartAllTransactions()
        {
            Module1.knl((Garrimex.Util.StateRecordBase*)this.nativeReference);
        }
        public virtual void StopCurrentTransaction()
        {
            Module1.knm((Garrimex.Util.StateRecordBase*)this.nativeReference);
        }
        public virtual void StopAllTransactions()
        {
            Module1.knn((Garrimex.Util.StateRecordBase*)this.nativeReference);
        }
        public virtual void AddProgressProviderParentToCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
        {
            // pp must be a WProgressProvider. Any other IProgressProvider throws
            // InvalidCastException. null passes the cast but then fails on real() with
            // NullReferenceException. The same holds for the three methods below.
            Module1.kno((Garrimex.Util.StateRecordBase*)this.nativeReference, ((WProgressProvider)(object)pp).real());
        }
        public virtual void AddProgressProviderParentToAllTransactions(DotNetApiInterface.IProgressProvider pp)
        {
            Module1.knp((Garrimex.Util.StateRecordBase*)this.nativeReference, ((WProgressProvider)(object)pp).real());
        }
        public virtual void RemoveProgressProviderParentFromCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
        {
            Module1.knq((Garrimex.Util.StateRecordBase*)this.nativeReference, ((WProgressProvider)(object)pp).real());
        }
        public virtual void RemoveProgressProviderParentFromAllTransactions(DotNetApiInterface.IProgressProvider pp)
        {
            Module1.knr((Garrimex.Util.StateRecordBase*)this.nativeReference, ((WProgressProvider)(object)pp).real());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanCurrentTransactionRun()
        {
            // This checks only the current transaction, while CanAllTransactionsRun below asks knt
            // about all of them. Both go through the same StateRecordBase* cast.
            return Module1.kns((Garrimex.Util.StateRecordBase*)this.nativeReference);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanAllTransactionsRun()
        {
            return Module1.knt((Garrimex.Util.StateRecordBase*)this.nativeReference);
        }
    }
}
