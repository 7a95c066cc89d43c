/*
 * Owns one native member handle block. The constructor allocates 28 bytes through Module1, fills
 * the block with Module1.kzh from the source pointer, and registers the wrapper with Converters
 * under nod(). real() gives access to the block only when it is not null. Both Dispose and the
 * finalizer write an optional stack trace for objNum and then call forceDispose.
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
    public partial class NativeDomainMemberHandleBase : IDisposable
    {
        protected unsafe NativeDomainMemberHandle* nativeObject;
        protected unsafe void AllocateMemberHandleCopy(NativeDomainMemberHandle* createFrom)
        {
            NativeDomainMemberHandle* newmem = (NativeDomainMemberHandle*)Module1.@new(28);
            try
            {
                // If Module1.@new returns null, kzh is never called and IsMemberHandleNull reports
                // true.
                nativeObject = newmem != null ? Module1.kzh(newmem, createFrom) : null;
            }
            catch
            {
                // A throwing kzh causes the 28-byte block to be deleted with its size before the
                // exception is rethrown.
                Module1.delete(newmem, 28);
                throw;
            }
        }

        protected long objNum = 0;
        public unsafe NativeDomainMemberHandleBase(NativeDomainMemberHandle* createFrom)
        {
            nativeObject = null;
            AllocateMemberHandleCopy(createFrom);
            // This runs only after a successful allocation; until then objNum stays 0.
            objNum = Converters.IncrementUnmanagedCount(this, Converters.nod());
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsMemberHandleNull()
        {
            return nativeObject == null;
        }
        public unsafe NativeDomainMemberHandle* real()
        {
            NativeDomainMemberHandle* tmpNativeObject = nativeObject;
            if (tmpNativeObject == null)
                throw new NullReferenceException();
            return tmpNativeObject;
        }
        ~NativeDomainMemberHandleBase()
        {
            Dispose(false);
        }
        private void ReleaseOnFinalize()
        {
            // The trace dump requires both Converters.nod() and the SI_UnmanagedObjectAliveMemory
            // interest bit.
            if (Converters.nod() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
            {
                Converters.SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }
        private void ReleaseOnDispose()
        {
            if (Converters.nod() && Converters.saveStackTrace.HasFlag(StackTraceInterest.SI_UnmanagedObjectAliveMemory))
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
            // Without this, the finalizer would run Dispose(false) after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
    }
}
