/*
 * Managed wrapper for a native writable auth handle. A new native object is allocated and filled
 * from createFrom via mwv, then the wrapper registers with Converters and stores the returned
 * number in objNum. Both the Dispose path and the finalizer path may dump a stack trace under
 * objNum and then call forceDispose.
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
/// C++: Garrimex::WAuthHandlerWriteLock
/// </summary>
public unsafe partial class WritableAuthHandleWrapper : IDisposable
{
  protected unsafe void AllocateNativeWritableAuthHandle (Garrimex.Util.NativeWritableAuthHandle* createFrom)
  {
    {
      // The allocation is kept apart from mwv so that a failing mwv can return the block via
      // delete, using the same count as @new, before the exception is rethrown.
      Garrimex.Util.NativeWritableAuthHandle* createdNativeObject = (Garrimex.Util.NativeWritableAuthHandle*)Module1.@new(40);
      Garrimex.Util.NativeWritableAuthHandle* resVal;
      try
      {
        resVal = createdNativeObject != null ? Module1.mwv(createdNativeObject, createFrom) : null;
      }
      catch
      {
        Module1.delete(createdNativeObject, 40);

        throw;
      }
      // nativeObject is set only after mwv has succeeded, or to null when @new gave back null.
      nativeObject = resVal;
    }
  }
  protected unsafe Garrimex.Util.NativeWritableAuthHandle* nativeObject;
  protected long objNum;
  public	WritableAuthHandleWrapper (Garrimex.Util.NativeWritableAuthHandle* createFrom)
  {
    nativeObject = null;
    objNum = 0;
    AllocateNativeWritableAuthHandle(createFrom);
    // This runs last, so a wrapper whose allocation threw is never registered.
    objNum = Converters.IncrementUnmanagedCount(this, Converters.nsj());
  }
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool IsNativeWritableAuthHandleNull ()
  {
    return nativeObject == null;
  }

  public unsafe Garrimex.Util.NativeWritableAuthHandle* GetWritableAuthHandlePointer ()
  {
    var p = nativeObject;

    // A null native object results in an exception, not a null return.
    if (p == null)
      throw new NullReferenceException();

    return p;
  }
  private void ReleaseOnFinalize()
  {
    // The trace is written only if nsj() is true and saveStackTrace contains flag value 128.
    if (Converters.nsj() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
    {
      Converters.SaveStackTraceToFile(objNum);
    }

    forceDispose();
  }

  private void ReleaseOnDispose()
  {
    if (Converters.nsj() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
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
     // Finalization is suppressed after Dispose so that ReleaseOnFinalize does not run
     // forceDispose again.
     GC.SuppressFinalize(this);
   }
}
}
