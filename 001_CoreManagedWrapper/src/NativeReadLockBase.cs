/*
 * Owns a native ConstLock copy on behalf of managed callers. CreateNativeCopy obtains a 40-byte
 * native block, moves the source lock into it and stores the result; the constructor then
 * registers the wrapper through Converters.IncrementUnmanagedCount. Disposal goes through
 * cFinalize, which may record a stack trace by objNum before calling forceDispose.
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
    public partial class NativeReadLockBase :  IDisposable
	{
		/// <summary>
		/// Null when Module1.@new returned null; IsNull reports that state and GetNative refuses
		/// it.
		/// </summary>
		unsafe protected Garrimex.Util.ConstLock* nativeObject;
		protected long objNum;



		unsafe protected  void CreateNativeCopy (Garrimex.Util.ConstLock* createFrom)	
		{
			Garrimex.Util.ConstLock* newObjlocal = (Garrimex.Util.ConstLock*)Module1.@new(40u);
			bool __flag = false;

    		try
    		{
		    	if(newObjlocal != null){
					 {
						 (nativeObject) = Garrimex.Util.ConstLock.moveNewObject(newObjlocal, createFrom);
					 }
   		 		}
   		 		else{
					 {
						 (nativeObject) = null;
					 }
			}
			    // Reached only if moveNewObject did not throw; otherwise the finally block deletes
			    // the block with the same 40-byte size.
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


		unsafe public  NativeReadLockBase (Garrimex.Util.ConstLock* createFrom)
		
            {			
				nativeObject = null;
				objNum = 0;
				CreateNativeCopy(createFrom);
				this.objNum = CoreManagedWrapper.Converters.IncrementUnmanagedCount(this, CoreManagedWrapper.Converters.nqh());
		
			}
							
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public  bool IsNull()
		{
			return (nativeObject == null);
		}


		unsafe public  Garrimex.Util.ConstLock* GetNative()
		{
			var nObj = nativeObject;
			if(nObj == (null)) {
			throw new System.NullReferenceException();
			}

			return nObj;
		}


		private  void cFinalize ()
		{
			// The trace is saved only when Converters.nqh() is true and saveStackTrace has the
			// NativeDestruction flag set.
			if (Converters.nqh() && Converters.saveStackTrace.HasFlag(DotNetApiInterface.StackTraceInterest.NativeDestruction))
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
			// Keeps the GC from also running the finalizer once Dispose has run.
			GC.SuppressFinalize(this);
		}
	}
}
