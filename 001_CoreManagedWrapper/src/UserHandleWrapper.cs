/*
 * Wraps a native user handle behind IDisposable. The constructor builds a new native object from
 * createFrom via mxi, then registers with Converters and keeps the returned number in objNum.
 * Disposal and finalization both call forceDispose, optionally saving a stack trace under objNum
 * first.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
public unsafe partial class UserHandleWrapper : IDisposable
{
  protected unsafe void AllocateNativeUserHandle (Garrimex.Util.NativeUserHandle* createFrom)
  {
    {
      // The raw block exists before mxi runs, so a throw from mxi can free it with the same count
      // given to @new before the exception is rethrown.
      Garrimex.Util.NativeUserHandle* createdNativeObject = (Garrimex.Util.NativeUserHandle*)Module1.@new(28);
      Garrimex.Util.NativeUserHandle* resVal;
      try
      {
        resVal = createdNativeObject != null ? Module1.mxi(createdNativeObject, createFrom) : null;
      }
      catch
      {
        Module1.delete(createdNativeObject, 28);

        throw;
      }
      // If @new returned null, mxi is skipped and nativeObject stays null.
      nativeObject = resVal;
    }
  }
  protected unsafe Garrimex.Util.NativeUserHandle* nativeObject;
  protected long objNum;
  public	UserHandleWrapper (Garrimex.Util.NativeUserHandle* createFrom)
  {
    nativeObject = null;
    objNum = 0;
    AllocateNativeUserHandle(createFrom);
    // Registration happens only after a successful allocation, so a throwing mxi leaves the
    // wrapper uncounted.
    objNum = Converters.IncrementUnmanagedCount(this, Converters.nsg());
  }
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool IsNativeUserHandleNull ()
  {
    return nativeObject == null;
  }

  public unsafe Garrimex.Util.NativeUserHandle* GetUserHandlePointer ()
  {
    var p = nativeObject;

    // The caller gets an exception rather than a null pointer.
    if (p == null)
      throw new NullReferenceException();

    return p;
  }
  private void ReleaseOnFinalize()
  {
    // A stack trace is written only when nsg() is true and flag value 128 is set in
    // saveStackTrace.
    if (Converters.nsg() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
    {
      Converters.SaveStackTraceToFile(objNum);
    }

    forceDispose();
  }

  private void ReleaseOnDispose()
  {
    if (Converters.nsg() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
    {
      Converters.SaveStackTraceToFile(objNum);
    }

    forceDispose();
  }
  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool /*System::Boolean*/ disposing)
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
  public void Dispose ()
   {
     Dispose(true);
     // After an explicit dispose the finalizer is suppressed, so forceDispose is not called a
     // second time.
     GC.SuppressFinalize(this);
   }
}
}
