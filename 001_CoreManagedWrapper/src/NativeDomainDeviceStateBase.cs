/*
 * Owns one native device state block. The constructor allocates 40 bytes through Module1, fills
 * the block with Module1.kxf from the source pointer, and counts the wrapper through Converters
 * under the nok() flag. real() hands out the pointer or throws, and both Dispose and the finalizer
 * dump an optional stack trace and then call forceDispose. DomainDeviceStateLock hooks that
 * release path so that each lock it represents is taken off Converters' read lock count.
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
    public partial class NativeDomainDeviceStateBase : IDisposable
    {
        protected unsafe NativeDomainDeviceState* nativeObject;
        protected unsafe void AllocateDeviceStateCopy(NativeDomainDeviceState* createFrom)
        {
            NativeDomainDeviceState* newmem = (NativeDomainDeviceState*)Module1.@new(40);
            try
            {
                // A null allocation leaves nativeObject null, and IsDeviceStateNull then reports
                // true.
                nativeObject = newmem != null ? Module1.kxf(newmem, createFrom) : null;
            }
            catch
            {
                // If Module1.kxf throws, the 40-byte block is released with its allocation size
                // before the exception is rethrown.
                Module1.delete(newmem, 40);
                throw;
            }
        }

        protected long objNum = 0;
        public unsafe NativeDomainDeviceStateBase(NativeDomainDeviceState* createFrom)
        {
            nativeObject = null;
            AllocateDeviceStateCopy(createFrom);
            // Counting happens only after a successful allocation; objNum identifies this object
            // when a stack trace is saved.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nok());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsDeviceStateNull()
        {
            return nativeObject == null;
        }
        public unsafe NativeDomainDeviceState* real()
        {
            NativeDomainDeviceState* tmpNativeObject = nativeObject;
            if (tmpNativeObject == null)
                throw new NullReferenceException();
            return tmpNativeObject;
        }
        ~NativeDomainDeviceStateBase()
        {
            Dispose(false);
        }
        private void ReleaseOnFinalize()
        {
            // The dump needs both Converters.nok() and the SI_UnmanagedObjectAliveMemory bit in
            // saveStackTrace.
            if (Converters.nok() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
            {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.nok() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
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
            // After an explicit Dispose, the finalizer is suppressed so the release does not
            // repeat.
            GC.SuppressFinalize(this);
        }
    }
    internal partial class DomainDeviceStateLock : NativeDomainDeviceStateBase, ILockedObject<IStateRecord<DomainDeviceState, ADomainDeviceData>>
    {
        private IConstSharedOwner<IStateRecord<DomainDeviceState, ADomainDeviceData>> owner;
        /// <summary>
        /// Both ReleaseOnDispose and ReleaseOnFinalize call this virtual, so a lock released either
        /// way decrements Converters' read lock count before the base release runs.
        /// </summary>
        public override void forceDispose()
        {
            Converters.DecrementReadLockCount();
            base.forceDispose();
        }
    }
}
