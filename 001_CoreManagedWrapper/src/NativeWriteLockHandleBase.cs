/*
 * Manages a native HandlerLock copied into a new 40-byte native block. The constructor starts from
 * null and zero, calls CreateNativeCopy to move the source in, and afterwards registers with
 * Converters to obtain objNum. IsNull and GetNative read the pointer, and disposal calls
 * cFinalize, which may save a stack trace before forceDispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;


using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.TresorClasses;
using DotNetApiInterface.TresorClasses.SessionSentinel;

using CoreNativeWrapper;
using Garrimex;
using Garrimex.API;
using Util;
using API;
using NotificationSystems;
using unbounded_allocator_interface;
using std;
using uint128_lib;



namespace CoreManagedWrapper
{
    public partial class NativeWriteLockHandleBase :  IDisposable
	{
		unsafe protected Garrimex.Util.HandlerLock* nativeObject;
		protected long objNum;



		unsafe protected  void CreateNativeCopy (Garrimex.Util.HandlerLock* createFrom)	
		{
			Garrimex.Util.HandlerLock* newObjlocal = (Garrimex.Util.HandlerLock*)Module1.@new(40u);
			// Tracks whether the move finished; if it threw, the finally block deletes the 40
			// bytes.
			bool __flag = false;

    		try
    		{
		    	if(newObjlocal != null){
					 {
						 (nativeObject) = Garrimex.Util.HandlerLock.moveNewObject(newObjlocal, createFrom);
					 }
   		 		}
   		 		else{
					 {
						 (nativeObject) = null;
					 }
			}
			    __flag = true;
		    }
		    
		    finally
		    {
		        if(! __flag)
		        {
					//delete memory in case of an exception
					Module1.delete((void*)newObjlocal,40u);
		        }
		    }
		}


		unsafe public  NativeWriteLockHandleBase (Garrimex.Util.HandlerLock* createFrom)
		
            {			
				nativeObject = null;
				objNum = 0;
				CreateNativeCopy(createFrom);
				// The returned number is what cFinalize later passes to SaveStackTraceToFile.
				this.objNum = CoreManagedWrapper.Converters.IncrementUnmanagedCount(this, CoreManagedWrapper.Converters.nqg());
		
			}
							
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public  bool IsNull()
		{
			return (nativeObject == null);
		}


		unsafe public  Garrimex.Util.HandlerLock* GetNative()
		{
			// The field is read once; a null value throws NullReferenceException instead of being
			// returned.
			var nObj = nativeObject;
			if(nObj == (null)) {
			throw new System.NullReferenceException();
			}

			return nObj;
		}


		private  void cFinalize ()
		{
			if (Converters.nqg() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.NativeDestruction))
			{
				CoreManagedWrapper.Converters.SaveStackTraceToFile(this.objNum);
			}
			forceDispose();
		}
		

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isFinalizingEarly)
		{
			// Both branches do the same thing, so callers get cFinalize either way.
			if (isFinalizingEarly)
			{   
				cFinalize();
			}
			else
			{
				cFinalize();
			}
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
