/*
 * Wraps a native TransactionBridge for managed callers. The constructor moves the source into an
 * 8-byte native block through CreateNativeCopy, then registers with Converters and keeps the
 * returned objNum. IsNull treats both a missing pointer and a native object that reports isNull as
 * null, and GetNative throws in that case. Dispose reaches cFinalize and then forceDispose.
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
    public partial class NativeTresorBase :  IDisposable
	{
		unsafe protected Garrimex.Util.TransactionBridge* nativeObject;
		protected long objNum;


		[return: MarshalAs(UnmanagedType.U1)]
		public  unsafe   bool IsNull()
		{
			// Short-circuits on a null pointer so isNull is called only on an existing object.
			return nativeObject == null||nativeObject->isNull();;
		}


		public unsafe  Garrimex.Util.TransactionBridge* GetNative()
		{
			if(IsNull()) {
			throw new System.NullReferenceException();
			}

			return nativeObject;
		}


		private  void cFinalize ()
		{
			// Saving a trace needs both Converters.nqb() and the NativeDestruction flag.
			if (Converters.nqb() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.NativeDestruction))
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
			GC.SuppressFinalize(this);
		}

		unsafe protected  void CreateNativeCopy (Garrimex.Util.TransactionBridge* createFrom)	
		{
			Garrimex.Util.TransactionBridge* newObjlocal = (Garrimex.Util.TransactionBridge*)Module1.@new(8u);
			// Left false if moveNewObject throws, which makes the finally block delete the 8
			// bytes.
			bool __flag = false;

    		try
    		{
		    	if(newObjlocal != null){
					 {
						 (nativeObject) = Garrimex.Util.TransactionBridge.moveNewObject(newObjlocal, createFrom);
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
					Module1.delete((void*)newObjlocal,8u);
		        }
		    }
		}


		unsafe public  NativeTresorBase (Garrimex.Util.TransactionBridge* createFrom)
		
            {			
				nativeObject = null;
				objNum = 0;
				CreateNativeCopy(createFrom);
				// Registration happens last; if the copy failed the constructor has already thrown
				// and nothing is counted.
				this.objNum = CoreManagedWrapper.Converters.IncrementUnmanagedCount(this, CoreManagedWrapper.Converters.nqb());
		
			}
							
		
	}
}
