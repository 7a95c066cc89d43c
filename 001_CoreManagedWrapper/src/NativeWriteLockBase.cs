/*
 * Owns a native Lock copy for managed code. CreateNativeCopy requests 40 bytes from Module1.@new,
 * moves the source lock in and stores the returned pointer; the constructor then registers the
 * wrapper and records objNum. GetNative hands out the pointer, and Dispose leads through cFinalize
 * to forceDispose.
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
    public partial class NativeWriteLockBase :  IDisposable
	{
		/// <summary>
		/// Null only if allocation returned null; IsNull and GetNative both test it.
		/// </summary>
		unsafe protected Garrimex.Util.Lock* nativeObject;
		protected long objNum;



		unsafe protected  void CreateNativeCopy (Garrimex.Util.Lock* createFrom)	
		{
			Garrimex.Util.Lock* newObjlocal = (Garrimex.Util.Lock*)Module1.@new(40u);
			// Becomes true only after the move completes, so finally deletes the block just on
			// failure.
			bool __flag = false;

    		try
    		{
		    	if(newObjlocal != null){
					 {
						 (nativeObject) = Garrimex.Util.Lock.moveNewObject(newObjlocal, createFrom);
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


		unsafe public  NativeWriteLockBase (Garrimex.Util.Lock* createFrom)
		
            {			
				nativeObject = null;
				objNum = 0;
				CreateNativeCopy(createFrom);
				this.objNum = CoreManagedWrapper.Converters.IncrementUnmanagedCount(this, CoreManagedWrapper.Converters.nqi());
		
			}
							
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public  bool IsNull()
		{
			return (nativeObject == null);
		}


		unsafe public  Garrimex.Util.Lock* GetNative()
		{
			var nObj = nativeObject;
			if(nObj == (null)) {
			throw new System.NullReferenceException();
			}

			return nObj;
		}


		private  void cFinalize ()
		{
			// The stack trace is written only when Converters.nqi() is true and NativeDestruction
			// is among the saveStackTrace flags.
			if (Converters.nqi() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.NativeDestruction))
			{
				CoreManagedWrapper.Converters.SaveStackTraceToFile(this.objNum);
			}
			forceDispose();
		}
		

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isFinalizingEarly)
		{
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
			// Stops the GC from finalizing the object again after Dispose.
			GC.SuppressFinalize(this);
		}
	}
}
