/*
 * Managed wrapper for a native read-only user handle. A fresh native object is allocated and
 * initialised from createFrom via mwr, then the wrapper registers with Converters and keeps the
 * returned number in objNum. Both disposal and finalization may save a stack trace under objNum
 * and then call forceDispose.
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
/// C++: Garrimex::WConstUserHandlerReadLock
/// </summary>
public unsafe partial class ReadOnlyUserHandleWrapper : IDisposable
{
  protected unsafe void AllocateNativeReadOnlyUserHandle (Garrimex.Util.NativeReadOnlyUserHandle* createFrom)
  {
    {
      // The block is allocated before mwr runs so that a throwing mwr can be undone. delete
      // receives the same count as @new, and the exception is rethrown to the caller.
      Garrimex.Util.NativeReadOnlyUserHandle* createdNativeObject = (Garrimex.Util.NativeReadOnlyUserHandle*)Module1.@new(40);
      Garrimex.Util.NativeReadOnlyUserHandle* resVal;
      try
      {
        resVal = createdNativeObject != null ? Module1.mwr(createdNativeObject, createFrom) : null;
      }
      catch
      {
        Module1.delete(createdNativeObject, 40);

        throw;
      }
      // When @new gives back null, mwr is not called and nativeObject remains null.
      nativeObject = resVal;
    }
  }
  protected unsafe Garrimex.Util.NativeReadOnlyUserHandle* nativeObject;
  protected long objNum;
  public	ReadOnlyUserHandleWrapper (Garrimex.Util.NativeReadOnlyUserHandle* createFrom)
  {
    nativeObject = null;
    objNum = 0;
    AllocateNativeReadOnlyUserHandle(createFrom);
    // This runs only after allocation has succeeded; objNum identifies this wrapper in any saved
    // stack-trace file.
    objNum = Converters.IncrementUnmanagedCount(this, Converters.nsk());
  }
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool IsNativeReadOnlyUserHandleNull ()
  {
    return nativeObject == null;
  }

  public unsafe Garrimex.Util.NativeReadOnlyUserHandle* GetReadOnlyUserHandlePointer ()
  {
    var p = nativeObject;

    // A null native object produces an exception, not a null pointer.
    if (p == null)
      throw new NullReferenceException();

    return p;
  }
  private void ReleaseOnFinalize()
  {
    // The stack-trace dump depends on nsk() being true together with flag value 128 in
    // saveStackTrace.
    if (Converters.nsk() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
    {
      Converters.SaveStackTraceToFile(objNum);
    }

    forceDispose();
  }

  private void ReleaseOnDispose()
  {
    if (Converters.nsk() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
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
     // Once Dispose has run, finalization is suppressed so ReleaseOnFinalize cannot call
     // forceDispose again.
     GC.SuppressFinalize(this);
   }
}
}
