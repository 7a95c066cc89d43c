/*
 * Presents a native session state record through IStateRecord by forwarding each member to a
 * Module1 function on the stored pointer. Transaction, progress and progress-provider calls
 * reinterpret the pointer as StateRecordBase*, while state queries pass it as is. Nothing here
 * frees the pointer, so a record is usable only while its native record lives.
 */
using System;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper {
    internal unsafe class NativeRecordBase {
        /// <summary>
        /// Stored as given with no null check and never freed by these classes.
        /// </summary>
        public NativeStateRecordRef* nativeReference;
        public NativeRecordBase(NativeStateRecordRef* obj) {
            nativeReference = obj;
        }
    }

    internal unsafe partial class SessionStateRecord:
        NativeRecordBase,
        IStateRecord<SessionState,ASessionSentinelData> {
        public SessionStateRecord(NativeStateRecordRef* obj)
            :
            base(obj) {
        }
        public virtual ASessionSentinelData Data {
            get {
                // A new WSessionSentinelData is built on every read, aimed at the bytes starting
                // 128 past the record pointer. Two reads therefore give distinct wrapper objects
                // over the same native data.
                return new WSessionSentinelData((Garrimex.API.SessionStates.Data*)((byte*)nativeReference + 128));
            }
        }
        public virtual bool IsInTransaction {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return Module1.knj((StateRecordBase*)nativeReference);
            }
        }

        public virtual SessionState[] TransactionStates {
            get {
                // The value from lrg is converted by iko into the managed SessionState array.
                return Module1.iko(Module1.lrg(nativeReference));
            }
        }
        public virtual double Progress {
            get {
                return Module1.knk((StateRecordBase*)nativeReference);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsInState(SessionState state) {
            return Module1.lrf(nativeReference, state);
        }
        public virtual SessionState GetLastStableState() {
            return Module1.lrd(nativeReference);
        }
        public virtual SessionState GetState() {
            return Module1.lre(nativeReference);
        }
        public virtual void StartAllTransactions() {
            Module1.knl((StateRecordBase*)nativeReference);
        }
        public virtual void StopCurrentTransaction() {
            Module1.knm((StateRecordBase*)nativeReference);
        }
        public virtual void StopAllTransactions() {
            Module1.knn((StateRecordBase*)nativeReference);
        }
        public virtual void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp) {
            // pp must be a WProgressProvider. Any other IProgressProvider throws
            // InvalidCastException, and null passes the cast but throws NullReferenceException at
            // real(). The same holds for the other three provider methods.
            Module1.kno((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        public virtual void AddProgressProviderParentToAllTransactions(IProgressProvider pp) {
            Module1.knp((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        public virtual void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp) {
            Module1.knq((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        public virtual void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp) {
            Module1.knr((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanCurrentTransactionRun() {
            return Module1.kns((StateRecordBase*)nativeReference);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanAllTransactionsRun() {
            return Module1.knt((StateRecordBase*)nativeReference);
        }
    }
}
