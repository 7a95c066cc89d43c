/*
 * Owns a native copy of a controller lock. The constructor allocates 40 bytes with
 * NativeMethods.@new, copy-constructs the lock from the given pointer, and then takes an object
 * number from Converters.IncrementUnmanagedCount. real() returns the pointer or throws when it is
 * null, and IsControllerNull reports that case. Both Dispose paths end in forceDispose; with
 * controller tracking on, a stack trace may first be saved under the object number.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using System.Runtime.ExceptionServices;
using System.Security;


using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;
namespace CoreManagedWrapper
{
	public partial class NativeControllerHandle: IDisposable
	{

        /// <summary>
        /// Null if allocation failed or threw; real() turns that state into a
        /// NullReferenceException.
        /// </summary>
        protected unsafe Garrimex.Util.NativeControllerLock* nativeObject;
        /// <summary>
        /// Value from IncrementUnmanagedCount; 0 if allocation throws; key for
        /// SaveStackTraceToFile.
        /// </summary>
        protected long objNum;

        /// <summary>
        /// If the copy throws, the raw block is deleted and the exception propagates with
        /// nativeObject unchanged; a null allocation leaves nativeObject null.
        /// </summary>
        unsafe protected void AllocateController(Garrimex.Util.NativeControllerLock* createFrom)
        {
            
            // The size passed here and the one passed to delete must stay equal.
            Garrimex.Util.NativeControllerLock* p = (Garrimex.Util.NativeControllerLock*)NativeMethods.@new((uint)40);
            bool constructed = false;
            Garrimex.Util.NativeControllerLock* t;
            try
            {
                if (p != null)
                {
                    // The returned pointer, not p, is what gets stored.
                    t = NativeMethods.CopyControllerLock(p, createFrom);
                    // Reached only when CopyControllerLock returns, so a throw leaves constructed
                    // false and the finally block frees p.
                    constructed = true;
                }
                else
                {
                    // A null allocation is tolerated and yields a handle whose IsControllerNull is
                    // true.
                    t = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.delete((void*)p, (uint)40);
                }
            }
            this.nativeObject = t;
        }
        
        

        
        
        
        unsafe public NativeControllerHandle(Garrimex.Util.NativeControllerLock* createFrom)
        {
            // Cleared first, so a throwing allocation leaves null and 0 behind.
            this.nativeObject = null;
            this.objNum = 0L;
            this.AllocateController(createFrom);
            // Counted only after the native copy exists; the flag says whether controller locks
            // are tracked.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.TrackControllerLocks());
        }



        
        /// <summary>
        /// One-byte boolean for interop; true means no native copy is held.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsControllerNull()
        {
            return (this.nativeObject == null ? true : false) != false;
        }
        
        
        
        /// <summary>
        /// Returns the held pointer; a null pointer raises NullReferenceException.
        /// </summary>
        unsafe public Garrimex.Util.NativeControllerLock* real()
        {
            Garrimex.Util.NativeControllerLock* ptr = this.nativeObject;
            
            if ((ptr == null ? true : false) != false)
            {
                throw new NullReferenceException();
            }
            return ptr;
        }

        /// <summary>
        /// When tracking is on and Destructors traces are requested, the trace is saved under
        /// objNum before forceDispose; otherwise forceDispose runs directly.
        /// </summary>
        private void ReleaseFromFinalizer()
        {
            if (Converters.TrackControllerLocks())
            {
                if (Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructors))
                {
                    Converters.SaveStackTraceToFile(this.objNum);
                }
                this.forceDispose();
            }
            else
            {
                this.forceDispose();
            }
        }

        /// <summary>
        /// Same steps as the finalizer path, reached through Dispose(true).
        /// </summary>
        private void ReleaseFromDispose()
        {
            if (Converters.TrackControllerLocks())
            {
                if (Converters.saveStackTrace.HasFlag(StackTraceInterest.Destructors))
                {
                    Converters.SaveStackTraceToFile(this.objNum);
                }
                this.forceDispose();
            }
            else
            {
                this.forceDispose();
            }
        }
        
        
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {

            if (disposing)
            {
                ReleaseFromDispose();
            }
            else
            {
                ReleaseFromFinalizer();
            }
        }
        
        
        
        
        public void Dispose()
        {
            this.Dispose(true);
            // Skips finalization once disposed; if Dispose(true) throws, this line is not reached.
            System.GC.SuppressFinalize(this);
        }
        
    }
	
}
