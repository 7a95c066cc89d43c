/*
 * Gives handler state records a managed face over a borrowed native pointer. The base class stores
 * the pointer as passed and never allocates or frees it, so the native record must stay valid
 * while the wrapper is in use. Transaction and progress members cast the pointer to
 * StateRecordBase* and call shared Module1 functions, while state queries and the transaction
 * state list use the handler-specific kus, kur, kup and kuq. Data returns a view into the record
 * rather than copied values.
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
    internal class NativeDomainHandlerStateRecordBase
    {
        /// <summary>
        /// A raw pointer, read on every member access and never changed after construction.
        /// </summary>
        public unsafe NativeDomainHandlerStateRecord* nativeReference;
        public unsafe NativeDomainHandlerStateRecordBase(NativeDomainHandlerStateRecord* obj)
        {
            nativeReference = obj;
        }
    }
    internal partial class DomainHandlerStateRecord : NativeDomainHandlerStateRecordBase, IStateRecord<DomainHandlerState, ADomainHandlerData>
    {
        public unsafe virtual ADomainHandlerData Data{
            get
            {
                // Pointer arithmetic is done in bytes: a record at 0x2000 gives data at 0x2080.
                // Each read creates a new WDomainHandlerData over that address.
                return new WDomainHandlerData((Garrimex.API.DomainHandlerStates.Data*)((byte*)nativeReference + 128));
            }
        }
        public unsafe virtual bool IsInTransaction
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // This and the other StateRecordBase* calls are the same Module1 functions the
                // member record uses; only the cast target is shared.
                return Module1.knj((StateRecordBase*)nativeReference);
            }
        }
        public unsafe virtual DomainHandlerState[] TransactionStates
        {
            get
            {
                // The value from Module1.kus is passed through Module1.hol to produce the returned
                // DomainHandlerState array.
                return Module1.hol(Module1.kus(nativeReference));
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
        public unsafe virtual bool IsInState(DomainHandlerState state)
        {
            // Unlike the transaction members, state queries take the typed record pointer with no
            // cast.
            return Module1.kur(nativeReference, state);
        }
        public unsafe virtual DomainHandlerState GetLastStableState()
        {
            return Module1.kup(nativeReference);
        }
        public unsafe virtual DomainHandlerState GetState()
        {
            return Module1.kuq(nativeReference);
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
        public unsafe virtual void AddProgressProviderParentToCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
        {
            // pp has to be a WProgressProvider: any other implementation throws
            // InvalidCastException, and a null pp gets through the cast but throws
            // NullReferenceException at real().
            Module1.kno((StateRecordBase*)nativeReference, ((WProgressProvider)(object)pp).real());
        }
        public unsafe virtual void AddProgressProviderParentToAllTransactions(DotNetApiInterface.IProgressProvider pp)
        {
            Module1.knp((StateRecordBase*)nativeReference, ((WProgressProvider)(object)pp).real());
        }
        public unsafe virtual void RemoveProgressProviderParentFromCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
        {
            // Removal uses the same cast, so the same InvalidCastException and null rules apply.
            Module1.knq((StateRecordBase*)nativeReference, ((WProgressProvider)(object)pp).real());
        }
        public unsafe virtual void RemoveProgressProviderParentFromAllTransactions(DotNetApiInterface.IProgressProvider pp)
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
