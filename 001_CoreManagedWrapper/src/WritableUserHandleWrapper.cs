/*
 * Managed wrapper for a native writable user handle. The constructor allocates a fresh native
 * object, initialises it from createFrom via mwu, and registers with Converters, keeping the
 * returned number in objNum. Explicit disposal and finalization share the same release: an
 * optional stack-trace save under objNum, then forceDispose.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Garrimex::WUserHandlerWriteLock
/// </summary>
public unsafe partial class WritableUserHandleWrapper : IDisposable
{
  protected unsafe void AllocateNativeWritableUserHandle (Garrimex.Util.NativeWritableUserHandle* createFrom)
  {
    {
      // If mwu throws, the block allocated here is freed through delete with the same count passed
      // to @new, and the exception propagates to the caller.
      Garrimex.Util.NativeWritableUserHandle* createdNativeObject = (Garrimex.Util.NativeWritableUserHandle*)Module1.@new(40);
      Garrimex.Util.NativeWritableUserHandle* resVal;
      try
      {
        resVal = createdNativeObject != null ? Module1.mwu(createdNativeObject, createFrom) : null;
      }
      catch
      {
        Module1.delete(createdNativeObject, 40);

        throw;
      }
      // A null result from @new skips mwu and leaves nativeObject null.
      nativeObject = resVal;
    }
  }
  protected unsafe Garrimex.Util.NativeWritableUserHandle* nativeObject;
  protected long objNum;
  public	WritableUserHandleWrapper (Garrimex.Util.NativeWritableUserHandle* createFrom)
  {
    nativeObject = null;
    objNum = 0;
    AllocateNativeWritableUserHandle(createFrom);
    // Registration comes only after allocation completes; objNum then identifies this wrapper in
    // saved stack-trace files.
    objNum = Converters.IncrementUnmanagedCount(this, Converters.nsl());
  }
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool IsNativeWritableUserHandleNull ()
  {
    return nativeObject == null;
  }

  public unsafe Garrimex.Util.NativeWritableUserHandle* GetWritableUserHandlePointer ()
  {
    var p = nativeObject;

    // The method throws instead of handing back a null pointer.
    if (p == null)
      throw new NullReferenceException();

    return p;
  }
  private void ReleaseOnFinalize()
  {
    // Saving the trace requires nsl() to return true and flag value 128 to be set in
    // saveStackTrace.
    if (Converters.nsl() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
    {
      Converters.SaveStackTraceToFile(objNum);
    }

    forceDispose();
  }

  private void ReleaseOnDispose()
  {
    if (Converters.nsl() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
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
     // Once Dispose has run, the finalizer is suppressed so forceDispose is not reached a second
     // time.
     GC.SuppressFinalize(this);
   }
}
}
