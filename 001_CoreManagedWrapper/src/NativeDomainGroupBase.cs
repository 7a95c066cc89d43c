/*
 * Owns one native group block. The constructor allocates 28 bytes through Module1, fills the block
 * with Module1.kzf from the source pointer, and registers the wrapper with Converters under the
 * noc() flag. real() guards every access against a null block. Disposal and finalization share one
 * path: an optional stack trace dump for objNum, then forceDispose.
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
    public partial class NativeDomainGroupBase : IDisposable
    {
        protected unsafe NativeDomainGroup* nativeObject;
        protected unsafe void AllocateGroupCopy(NativeDomainGroup* createFrom)
        {
            NativeDomainGroup* newmem = (NativeDomainGroup*)Module1.@new(28);
            try
            {
                // A null from Module1.@new skips kzf and leaves nativeObject null, which
                // IsGroupNull then reports.
                nativeObject = newmem != null ? Module1.kzf(newmem, createFrom) : null;
            }
            catch
            {
                // On a throwing kzf the fresh 28-byte block is deleted with its size, and the
                // exception continues to the constructor's caller.
                Module1.delete(newmem, 28);
                throw;
            }
        }

        protected long objNum = 0;
        public unsafe NativeDomainGroupBase(NativeDomainGroup* createFrom)
        {
            nativeObject = null;
            AllocateGroupCopy(createFrom);
            // This is reached only if allocation did not throw; objNum stays 0 until then.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.noc());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsGroupNull()
        {
            return nativeObject == null;
        }
        public unsafe NativeDomainGroup* real()
        {
            NativeDomainGroup* tmpNativeObject = nativeObject;
            if (tmpNativeObject == null)
                throw new NullReferenceException();
            return tmpNativeObject;
        }
        ~NativeDomainGroupBase()
        {
            Dispose(false);
        }
        private void ReleaseOnFinalize()
        {
            // Converters.noc() and the SI_UnmanagedObjectAliveMemory interest bit must both be set
            // for a trace file to be written.
            if (Converters.noc() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
            {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.noc() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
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
            // Suppressing finalization keeps Dispose(false) from running after Dispose(true).
            GC.SuppressFinalize(this);
        }
    }
}
