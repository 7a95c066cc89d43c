/*
 * Owns one native domain handle block. The constructor allocates 28 bytes through Module1, fills
 * the block with Module1.kzg from the source pointer, and counts the wrapper with Converters under
 * noe(). real() returns the block or throws NullReferenceException. Explicit disposal and the
 * finalizer both end in forceDispose after an optional stack trace dump for objNum.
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
    public partial class NativeDomainHandleBase : IDisposable
    {
        protected unsafe NativeDomainHandle* nativeObject;
        protected unsafe void AllocateHandleCopy(NativeDomainHandle* createFrom)
        {
            NativeDomainHandle* newmem = (NativeDomainHandle*)Module1.@new(28);
            try
            {
                // If Module1.@new yields null, nativeObject remains null and IsNull returns true.
                nativeObject = newmem != null ? Module1.kzg(newmem, createFrom) : null;
            }
            catch
            {
                // If kzg throws, the 28-byte block is released with the size it was allocated
                // with, and the exception is rethrown.
                Module1.delete(newmem, 28);
                throw;
            }
        }

        protected long objNum = 0;
        public unsafe NativeDomainHandleBase(NativeDomainHandle* createFrom)
        {
            nativeObject = null;
            AllocateHandleCopy(createFrom);
            // The count is raised only after allocation succeeds, and the number returned here is
            // the key later passed to SaveStackTraceToFile.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.noe());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsNull()
        {
            return nativeObject == null;
        }
        public unsafe NativeDomainHandle* real()
        {
            NativeDomainHandle* tmpNativeObject = nativeObject;
            if (tmpNativeObject == null)
                throw new NullReferenceException();
            return tmpNativeObject;
        }
        ~NativeDomainHandleBase()
        {
            Dispose(false);
        }
        private void ReleaseOnFinalize()
        {
            // A trace is saved only when Converters.noe() is true and saveStackTrace contains
            // SI_UnmanagedObjectAliveMemory.
            if (Converters.noe() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
            {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.noe() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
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
            // This stops the finalizer from repeating the release.
            GC.SuppressFinalize(this);
        }
    }
}
