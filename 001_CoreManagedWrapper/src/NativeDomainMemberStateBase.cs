/*
 * Owns one native member state block. The constructor allocates 40 bytes through Module1, fills
 * the block with Module1.kxb from the source pointer, and counts the wrapper with Converters under
 * nnz(). real() returns the pointer or throws. Dispose and the finalizer both save an optional
 * stack trace and then call forceDispose. DomainMemberStateLock adds a read lock count decrement
 * to every forced release.
 */
using System;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace CoreManagedWrapper
{
    public partial class NativeDomainMemberStateBase : IDisposable
    {
        protected unsafe NativeDomainMemberState* nativeObject;
        protected unsafe void AllocateMemberStateCopy(NativeDomainMemberState* createFrom)
        {
            NativeDomainMemberState* newmem = (NativeDomainMemberState*)Module1.@new(40);
            try
            {
                // A null from Module1.@new leaves nativeObject null, which IsMemberStateNull
                // reports.
                nativeObject = newmem != null ? Module1.kxb(newmem, createFrom) : null;
            }
            catch
            {
                // If kxb throws, the 40-byte block is freed with its allocation size and the
                // exception reaches the constructor's caller.
                Module1.delete(newmem, 40);
                throw;
            }
        }

        protected long objNum = 0;
        public unsafe NativeDomainMemberStateBase(NativeDomainMemberState* createFrom)
        {
            nativeObject = null;
            AllocateMemberStateCopy(createFrom);
            // The count is raised only after allocation succeeds; the returned objNum names this
            // object in saved stack traces.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nnz());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsMemberStateNull()
        {
            return nativeObject == null;
        }
        public unsafe NativeDomainMemberState* real()
        {
            NativeDomainMemberState* tmpNativeObject = nativeObject;
            if (tmpNativeObject == null)
                throw new NullReferenceException();
            return tmpNativeObject;
        }
        ~NativeDomainMemberStateBase()
        {
            Dispose(false);
        }
        private void ReleaseOnFinalize()
        {
            // A trace file is written only when Converters.nnz() is true and saveStackTrace
            // includes SI_UnmanagedObjectAliveMemory.
            if (Converters.nnz() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
            {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.nnz() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
            {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Suppresses the finalizer so the release is not repeated.
            GC.SuppressFinalize(this);
        }
    }
    internal partial class DomainMemberStateLock : NativeDomainMemberStateBase, ILockedObject<IStateRecord<DomainMemberState, ADomainMemberHandlerData>>
    {
        private IConstSharedOwner<IStateRecord<DomainMemberState, ADomainMemberHandlerData>> owner;
        /// <summary>
        /// Reached from both explicit disposal and finalization, so the read lock count is
        /// decremented before the base release either way.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
}
