/*
 * Owns one native handler state block. The constructor allocates 40 bytes through Module1, fills
 * the block with Module1.kxc from the source pointer, and counts the wrapper through Converters
 * under nob(). real() returns the pointer or throws. Dispose and the finalizer both save an
 * optional stack trace and then call forceDispose. DomainHandlerStateLock overrides forceDispose
 * so that each lock release also lowers the read lock count.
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
    public partial class NativeDomainHandlerStateBase : IDisposable
    {
        protected unsafe NativeDomainHandlerState* nativeObject;
        protected unsafe void AllocateHandlerStateCopy(NativeDomainHandlerState* createFrom)
        {
            NativeDomainHandlerState* newmem = (NativeDomainHandlerState*)Module1.@new(40);
            try
            {
                // A null allocation skips kxc; nativeObject stays null and IsHandlerStateNull
                // reports true.
                nativeObject = newmem != null ? Module1.kxc(newmem, createFrom) : null;
            }
            catch
            {
                // When kxc throws, the 40-byte block is freed with its allocation size, and the
                // exception propagates with nativeObject still null.
                Module1.delete(newmem, 40);
                throw;
            }
        }

        protected long objNum = 0;
        public unsafe NativeDomainHandlerStateBase(NativeDomainHandlerState* createFrom)
        {
            nativeObject = null;
            AllocateHandlerStateCopy(createFrom);
            // This is reached only after allocation succeeds, so a failed construction is never
            // counted; objNum keys later stack trace files.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nob());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsHandlerStateNull()
        {
            return nativeObject == null;
        }
        public unsafe NativeDomainHandlerState* real()
        {
            NativeDomainHandlerState* tmpNativeObject = nativeObject;
            if (tmpNativeObject == null)
                throw new NullReferenceException();
            return tmpNativeObject;
        }
        ~NativeDomainHandlerStateBase()
        {
            Dispose(false);
        }
        private void ReleaseOnFinalize()
        {
            // Both Converters.nob() and the SI_UnmanagedObjectAliveMemory bit are needed for a
            // trace file.
            if (Converters.nob() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
            {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.nob() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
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
            // Suppresses finalization so Dispose(false) cannot run a second release.
            GC.SuppressFinalize(this);
        }
    }
    internal partial class DomainHandlerStateLock : NativeDomainHandlerStateBase, ILockedObject<IStateRecord<DomainHandlerState, ADomainHandlerData>>
    {
        private IConstSharedOwner<IStateRecord<DomainHandlerState, ADomainHandlerData>> owner;
        /// <summary>
        /// Both dispose and finalize paths reach this override, so the read lock count drops before
        /// the base release whichever way the lock ends.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
}
