/*
 * Gives member state records a managed face over a borrowed native pointer that the base class
 * only stores, never allocating or freeing it, so the native record has to outlive the wrapper.
 * Transaction and progress members cast the pointer to StateRecordBase* and use the same Module1
 * functions as the handler record. State queries and the transaction state list go through the
 * member-specific kuo, kun, kul and kum. Data wraps a view 128 bytes into the record.
 */
using System;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

namespace CoreManagedWrapper
{
    internal class NativeMemberStateRecordBase
    {
        /// <summary>
        /// Every member dereferences this pointer as it stands; nothing resets it after
        /// construction.
        /// </summary>
        public unsafe NativeMemberStateRecord* nativeReference;
        public unsafe NativeMemberStateRecordBase(NativeMemberStateRecord* obj)
        {
            nativeReference = obj;
        }
    }
    internal partial class DomainMemberStateRecord : NativeMemberStateRecordBase, IStateRecord<DomainMemberState, ADomainMemberHandlerData>
    {
        public unsafe virtual ADomainMemberHandlerData Data
        {
            get
            {
                // The offset is counted in bytes: a record at 0x4000 puts the data view at 0x4080.
                // Each read wraps that address in a new WDomainMemberHandlerData.
                return new WDomainMemberHandlerData((Garrimex.API.DomainMemberStates.Data*)((byte*)nativeReference + 128));
            }
        }
        public unsafe virtual bool IsInTransaction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.knj((StateRecordBase*)nativeReference);
            }
        }
        public unsafe virtual DomainMemberState[] TransactionStates
        {
            get
            {
                // The result of Module1.kuo goes through Module1.hok to build the returned
                // DomainMemberState array.
                return Module1.hok(Module1.kuo(nativeReference));
            }
        }
        public unsafe virtual double Progress
        {
            get
            {
                return Module1.knk((StateRecordBase*)nativeReference);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe virtual bool IsInState(DomainMemberState state)
        {
            // State queries pass the typed record pointer; only the transaction and progress calls
            // go through StateRecordBase*.
            return Module1.kun(nativeReference, state);
        }
        public unsafe virtual DomainMemberState GetLastStableState()
        {
            return Module1.kul(nativeReference);
        }
        public unsafe virtual DomainMemberState GetState()
        {
            return Module1.kum(nativeReference);
        }
        public unsafe virtual void StartAllTransactions()
        {
            Module1.knl((StateRecordBase*)nativeReference);
        }
        public unsafe virtual void StopCurrentTransaction()
        {
            Module1.knm((StateRecordBase*)nativeReference);
        }
        public unsafe virtual void StopAllTransactions()
        {
            Module1.knn((StateRecordBase*)nativeReference);
        }
        public unsafe virtual void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp)
        {
            // Only WProgressProvider instances pass the cast; any other IProgressProvider throws
            // InvalidCastException, and a null pp throws NullReferenceException when real() is
            // called.
            Module1.kno((StateRecordBase*)nativeReference, ((WProgressProvider)(object)pp).real());
        }
        public unsafe virtual void AddProgressProviderParentToAllTransactions(IProgressProvider pp)
        {
            Module1.knp((StateRecordBase*)nativeReference, ((WProgressProvider)(object)pp).real());
        }
        public unsafe virtual void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp)
        {
            // Removal depends on the same cast and has the same failure cases.
            Module1.knq((StateRecordBase*)nativeReference, ((WProgressProvider)(object)pp).real());
        }
        public unsafe virtual void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp)
        {
            Module1.knr((StateRecordBase*)nativeReference, ((WProgressProvider)(object)pp).real());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe virtual bool CanCurrentTransactionRun()
        {
            return Module1.kns((StateRecordBase*)nativeReference);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe virtual bool CanAllTransactionsRun()
        {
            return Module1.knt((StateRecordBase*)nativeReference);
        }
    }
}
