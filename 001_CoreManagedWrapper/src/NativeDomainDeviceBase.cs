/*
 * Owns one native device block. The constructor allocates 28 bytes through Module1, fills the
 * block with Module1.kze from the given pointer, and registers the wrapper with Converters for
 * unmanaged-object counting. Callers reach the block through real(), which throws rather than
 * return null. Explicit Dispose and the finalizer follow the same route: an optional stack trace
 * dump keyed by objNum, then forceDispose. DomainDeviceOwner adds the const shared owner interface
 * on top without adding state.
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
    public partial class NativeDomainDeviceBase : IDisposable
    {
        protected unsafe NativeDomainDevice* nativeObject;
        protected unsafe void AllocateDeviceCopy(NativeDomainDevice* createFrom)
        {
            NativeDomainDevice* newmem = (NativeDomainDevice*)Module1.@new(28);
            try
            {
                // If Module1.@new returns null, kze is skipped and nativeObject stays null, so
                // IsDeviceNull returns true and real throws.
                nativeObject = newmem != null ? Module1.kze(newmem, createFrom) : null;
            }
            catch
            {
                // When kze throws, the block is returned with the same size of 28 before the
                // exception propagates, and nativeObject stays null.
                Module1.delete(newmem, 28);
                throw;
            }
        }

        protected long objNum = 0;
        public unsafe NativeDomainDeviceBase(NativeDomainDevice* createFrom)
        {
            nativeObject = null;
            AllocateDeviceCopy(createFrom);
            // This runs only after allocation succeeds, so a throwing constructor never raises the
            // count; the returned number is what SaveStackTraceToFile receives later.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.noa());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsDeviceNull()
        {
            return nativeObject == null;
        }
        public unsafe NativeDomainDevice* real()
        {
            // Copying the field into a local makes the null check and the return see the same
            // value.
            NativeDomainDevice* tmpNativeObject = nativeObject;
            if (tmpNativeObject == null)
                throw new NullReferenceException();
            return tmpNativeObject;
        }
        ~NativeDomainDeviceBase()
        {
            Dispose(false);
        }
        private void ReleaseOnFinalize()
        {
            // A trace is written only when Converters.noa() is true and saveStackTrace includes
            // SI_UnmanagedObjectAliveMemory.
            if (Converters.noa() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
            {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.noa() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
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
            // Prevents the finalizer from running Dispose(false) again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
    }
    public partial class DomainDeviceOwner : NativeDomainDeviceBase, IConstSharedOwner<IStateRecord<DomainDeviceState, ADomainDeviceData>>
    {
        public unsafe DomainDeviceOwner(NativeDomainDevice* p)
        : base(p)
        { }
    }
}
