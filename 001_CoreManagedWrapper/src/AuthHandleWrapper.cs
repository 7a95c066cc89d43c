/*
 * Wraps a native auth handle behind IDisposable. The constructor builds a new native object from
 * the given pointer, then registers this wrapper with Converters and keeps the returned number in
 * objNum. Dispose and finalization both lead to forceDispose, optionally saving a stack trace
 * under objNum first.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
public unsafe partial class AuthHandleWrapper : IDisposable
{
  protected unsafe void AllocateNativeAuthHandle (Garrimex.Util.NativeAuthHandle* createFrom)
  {
    {
      // The native block is allocated first and then initialised from createFrom by mxh. If that
      // call throws, the block is freed with the same count given to @new and the exception is
      // rethrown, so nativeObject is never set to a half-built object.
      Garrimex.Util.NativeAuthHandle* createdNativeObject = (Garrimex.Util.NativeAuthHandle*)Module1.@new(28);
      Garrimex.Util.NativeAuthHandle* resVal;
      try
      {
        resVal = createdNativeObject != null ? Module1.mxh(createdNativeObject, createFrom) : null;
      }
      catch
      {
        Module1.delete(createdNativeObject, 28);

        throw;
      }
      // If @new returned null, mxh is skipped and nativeObject stays null; IsNativeAuthHandleNull
      // reports this.
      nativeObject = resVal;
    }
  }
  protected unsafe Garrimex.Util.NativeAuthHandle* nativeObject;
  protected long objNum;
  public	AuthHandleWrapper (Garrimex.Util.NativeAuthHandle* createFrom)
  {
    nativeObject = null;
    objNum = 0;
    AllocateNativeAuthHandle(createFrom);
    // Registration runs only after allocation succeeds, so a throw from mxh leaves the wrapper
    // uncounted.
    objNum = Converters.IncrementUnmanagedCount(this, Converters.nsh());
  }
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool IsNativeAuthHandleNull ()
  {
    return nativeObject == null;
  }

  public unsafe Garrimex.Util.NativeAuthHandle* GetAuthHandlePointer ()
  {
    var p = nativeObject;

    // The caller gets an exception instead of a null pointer.
    if (p == null)
      throw new NullReferenceException();

    return p;
  }
  private void ReleaseOnFinalize()
  {
    // The stack trace is saved only when nsh() is true and flag value 128 is set in
    // saveStackTrace.
    if (Converters.nsh() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
    {
      Converters.SaveStackTraceToFile(objNum);
    }

    forceDispose();
  }

  private void ReleaseOnDispose()
  {
    if (Converters.nsh() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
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
     // Skipping the finalizer after an explicit dispose stops the finalizer path from calling
     // forceDispose again.
     GC.SuppressFinalize(this);
   }
}
}
