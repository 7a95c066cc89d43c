/*
 * Wraps a native HandlerSharedOwner for managed code. The constructor moves the source into a
 * freshly allocated 28-byte native block through CreateNativeCopy, then registers the wrapper with
 * Converters and keeps the returned number in objNum. GetNative hands out the pointer, and both
 * Dispose paths end in cFinalize and forceDispose.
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
    public partial class NativeHandleBase2 :  IDisposable
	{
		unsafe protected Garrimex.Util.HandlerSharedOwner* nativeObject;
		protected long objNum;



		unsafe protected  void CreateNativeCopy (Garrimex.Util.HandlerSharedOwner* createFrom)	
		{
			Garrimex.Util.HandlerSharedOwner* newObjlocal = (Garrimex.Util.HandlerSharedOwner*)Module1.@new(28u);
			// Stays false until moveNewObject returns, so the finally block frees the block only
			// when that call threw.
			bool __flag = false;

    		try
    		{
		    	if(newObjlocal != null){
					 {
						 (nativeObject) = Garrimex.Util.HandlerSharedOwner.moveNewObject(newObjlocal, createFrom);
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
					Module1.delete((void*)newObjlocal,28u);
		        }
		    }
		}


		unsafe public  NativeHandleBase2 (Garrimex.Util.HandlerSharedOwner* createFrom)
		
            {			
				nativeObject = null;
				objNum = 0;
				CreateNativeCopy(createFrom);
				// Runs only after CreateNativeCopy returned, so a failed copy is never counted;
				// cFinalize later passes this number to SaveStackTraceToFile.
				this.objNum = CoreManagedWrapper.Converters.IncrementUnmanagedCount(this, CoreManagedWrapper.Converters.nqe());
		
			}
							
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public  bool IsNull()
		{
			return (nativeObject == null);
		}


		unsafe public  Garrimex.Util.HandlerSharedOwner* GetNative()
		{
			var nObj = nativeObject;
			// A null pointer raises NullReferenceException instead of being returned.
			if(nObj == (null)) {
			throw new System.NullReferenceException();
			}

			return nObj;
		}


		private  void cFinalize ()
		{
			if (Converters.nqe() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.NativeDestruction))
			{
				CoreManagedWrapper.Converters.SaveStackTraceToFile(this.objNum);
			}
			forceDispose();
		}
		

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool isFinalizingEarly)
		{
			// Both branches call cFinalize, so the argument does not change the outcome.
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
