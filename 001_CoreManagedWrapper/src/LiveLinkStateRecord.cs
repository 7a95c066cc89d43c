/*
 * Exposes the NativeLiveLinkRecord held in the inherited nativeReference as an IStateRecord of
 * LinkState and ALiveLinkData. Every member forwards straight to a Module1 call. The state queries
 * pass the record pointer as it is, while the transaction and progress members first cast it to
 * StateRecordBase*. Nothing is cached here, and each read makes a new Module1 call.
 */
using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    partial class LiveLinkStateRecord : StateRecordHolder, IStateRecord<LinkState, ALiveLinkData>
    {
        public virtual unsafe ALiveLinkData Data
        {
            get
            {
                // This passes the address of the record's Data field rather than a copy, and
                // builds a new WLiveLinkData on every read.
                return new WLiveLinkData(&nativeReference->Data);
            }
        }
        public virtual unsafe bool IsInTransaction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.knj((StateRecordBase*)nativeReference);
            }
        }
        public virtual unsafe LinkState[] TransactionStates
        {
            get
            {
                // Module1.itp turns what Module1.mds returns for the record into the LinkState
                // array handed to the caller.
                return Module1.itp(Module1.mds(nativeReference));
            }
        }
        public virtual unsafe double Progress
        {
            get
            {
                return Module1.knk((StateRecordBase*)nativeReference);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool IsInState(LinkState state) {
            return Module1.mdr(nativeReference, state);
        }
        public virtual unsafe LinkState GetLastStableState() {
            return Module1.mdp(nativeReference);
        }
        public virtual unsafe LinkState GetState() {
            return Module1.mdq(nativeReference);
        }
        public virtual unsafe void StartAllTransactions() {
            Module1.knl((StateRecordBase*)nativeReference);
        }
        public virtual unsafe void StopCurrentTransaction() {
            Module1.knm((StateRecordBase*)nativeReference);
        }
        public virtual unsafe void StopAllTransactions() {
            Module1.knn((StateRecordBase*)nativeReference);
        }
        public virtual unsafe void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp) {
            // pp must be a WProgressProvider. Any other implementation throws InvalidCastException
            // at the cast, and null passes the cast but throws NullReferenceException when real()
            // is called. The same holds for the three methods below.
            Module1.kno((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        public virtual unsafe void AddProgressProviderParentToAllTransactions(IProgressProvider pp) {
            Module1.knp((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp) {
            Module1.knq((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        public virtual unsafe void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp) {
            Module1.knr((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CanCurrentTransactionRun() {
            return Module1.kns((StateRecordBase*)nativeReference);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool CanAllTransactionsRun() {
            return Module1.knt((StateRecordBase*)nativeReference);
        }
    }
}
