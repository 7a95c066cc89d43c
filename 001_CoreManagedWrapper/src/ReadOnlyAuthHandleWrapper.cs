/*
 * Managed wrapper for a native read-only auth handle. The constructor allocates a new native
 * object, fills it from createFrom via mws, and then registers with Converters, keeping the
 * returned number in objNum. Explicit disposal and finalization share one release step: an
 * optional stack-trace save under objNum followed by forceDispose.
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
/// C++: Garrimex::WConstAuthHandlerReadLock
/// </summary>
public unsafe partial class ReadOnlyAuthHandleWrapper : IDisposable
{
  protected unsafe void AllocateNativeReadOnlyAuthHandle (Garrimex.Util.NativeReadOnlyAuthHandle* createFrom)
  {
    {
      // The allocation and the initialisation by mws are split so the raw block can be freed if
      // mws throws. The delete call passes the same count as @new, and the original exception is
      // rethrown.
      Garrimex.Util.NativeReadOnlyAuthHandle* createdNativeObject = (Garrimex.Util.NativeReadOnlyAuthHandle*)Module1.@new(40);
      Garrimex.Util.NativeReadOnlyAuthHandle* resVal;
      try
      {
        resVal = createdNativeObject != null ? Module1.mws(createdNativeObject, createFrom) : null;
      }
      catch
      {
        Module1.delete(createdNativeObject, 40);

        throw;
      }
      // nativeObject is set only after a successful mws call, or to null when @new returned null.
      nativeObject = resVal;
    }
  }
  protected unsafe Garrimex.Util.NativeReadOnlyAuthHandle* nativeObject;
  protected long objNum;
  public	ReadOnlyAuthHandleWrapper (Garrimex.Util.NativeReadOnlyAuthHandle* createFrom)
  {
    nativeObject = null;
    objNum = 0;
    AllocateNativeReadOnlyAuthHandle(createFrom);
    // Registration comes last, so a failure in allocation never produces a counted wrapper.
    objNum = Converters.IncrementUnmanagedCount(this, Converters.nsi());
  }
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool IsNativeReadOnlyAuthHandleNull ()
  {
    return nativeObject == null;
  }

  public unsafe Garrimex.Util.NativeReadOnlyAuthHandle* GetReadOnlyAuthHandlePointer ()
  {
    var p = nativeObject;

    // Callers that must not touch a null handle get an exception instead of a null pointer.
    if (p == null)
      throw new NullReferenceException();

    return p;
  }
  private void ReleaseOnFinalize()
  {
    // A stack trace is written only when nsi() is true and saveStackTrace contains flag value 128.
    if (Converters.nsi() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
    {
      Converters.SaveStackTraceToFile(objNum);
    }

    forceDispose();
  }

  private void ReleaseOnDispose()
  {
    if (Converters.nsi() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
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
     // Suppressing finalization here keeps the finalizer from running forceDispose after an
     // explicit Dispose.
     GC.SuppressFinalize(this);
   }
}
}
