/*
 * Owns a native copy of a const-controller lock. The constructor allocates 40 bytes with
 * NativeMethods.@new, copy-constructs the lock from the given pointer into them, and then takes an
 * object number from Converters.IncrementUnmanagedCount. real() hands the pointer out and throws
 * when it is null, and IsConstControllerNull reports that case. Both Dispose paths end in
 * forceDispose; when tracking is on, a stack trace may first be saved under the object number.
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
	public partial class NativeConstControllerHandle: IDisposable
	{

        /// <summary>
        /// Null if allocation failed or threw; real() turns that state into a
        /// NullReferenceException.
        /// </summary>
        protected unsafe Garrimex.Util.NativeConstControllerLock* nativeObject;
        /// <summary>
        /// Value returned by IncrementUnmanagedCount; stays 0 if allocation throws, and is the key
        /// for SaveStackTraceToFile.
        /// </summary>
        protected long objNum;

        /// <summary>
        /// If the copy throws, the raw block is deleted and the exception propagates with
        /// nativeObject left as it was; a null allocation just leaves nativeObject null.
        /// </summary>
        unsafe protected void AllocateConstController(Garrimex.Util.NativeConstControllerLock* createFrom)
        {
            
            // The size given here must match the one given to delete below.
            Garrimex.Util.NativeConstControllerLock* p = (Garrimex.Util.NativeConstControllerLock*)NativeMethods.@new((uint)40);
            bool constructed = false;
            Garrimex.Util.NativeConstControllerLock* t;
            try
            {
                if (p != null)
                {
                    // The pointer returned by the copy, not p, becomes the stored value.
                    t = NativeMethods.CopyConstControllerLock(p, createFrom);
                    // Set only after the copy returns, so a throwing CopyConstControllerLock
                    // leaves it false and the finally block frees p.
                    constructed = true;
                }
                else
                {
                    // A failed allocation is not an error here; it yields a handle whose
                    // IsConstControllerNull is true.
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
        
        

        
        
        
        unsafe public NativeConstControllerHandle(Garrimex.Util.NativeConstControllerLock* createFrom)
        {
            // Cleared before allocating, so a throwing allocation leaves a handle with a null
            // pointer and object number 0.
            this.nativeObject = null;
            this.objNum = 0L;
            this.AllocateConstController(createFrom);
            // Counted only after the native copy exists; the flag tells the counter whether
            // const-controller locks are tracked.
            this.objNum = Converters.IncrementUnmanagedCount(this, Converters.TrackConstControllerLocks());
        }



        
        /// <summary>
        /// One-byte boolean for interop; true means no native copy is held.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsConstControllerNull()
        {
            return (this.nativeObject == null ? true : false) != false;
        }
        
        
        
        /// <summary>
        /// The handle keeps the pointer; callers get it only when it is non-null.
        /// </summary>
        unsafe public Garrimex.Util.NativeConstControllerLock* real()
        {
            Garrimex.Util.NativeConstControllerLock* ptr = this.nativeObject;
            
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
            if (Converters.TrackConstControllerLocks())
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
            if (Converters.TrackConstControllerLocks())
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
