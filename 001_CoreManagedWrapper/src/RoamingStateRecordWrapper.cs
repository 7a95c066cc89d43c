/*
 * Managed wrapper for a native roaming state record. Construction allocates a new native record,
 * initialises it from createFrom via myn, and registers with Converters, whose returned number is
 * kept in objNum. Explicit Dispose and finalization run the same release: an optional stack-trace
 * save keyed by objNum, then forceDispose.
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
/// C++: Garrimex::WConstRoamingProfileHandlerReadLock
/// </summary>
public unsafe partial class RoamingStateRecordWrapper : IDisposable
{
  protected unsafe void AllocateNativeRoamingStateRecord (Garrimex.Util.NativeRoamingStateRecord* createFrom)
  {
    {
      // Allocation and initialisation are separate steps so that a throwing myn does not leak the
      // block. delete receives the count used for @new, and the exception is rethrown as is.
      Garrimex.Util.NativeRoamingStateRecord* createdNativeObject = (Garrimex.Util.NativeRoamingStateRecord*)Module1.@new(40);
      Garrimex.Util.NativeRoamingStateRecord* resVal;
      try
      {
        resVal = createdNativeObject != null ? Module1.myn(createdNativeObject, createFrom) : null;
      }
      catch
      {
        Module1.delete(createdNativeObject, 40);

        throw;
      }
      // nativeObject receives the initialised record, or null when @new returned null.
      nativeObject = resVal;
    }
  }
  protected unsafe Garrimex.Util.NativeRoamingStateRecord* nativeObject;
  protected long objNum;
  public	RoamingStateRecordWrapper (Garrimex.Util.NativeRoamingStateRecord* createFrom)
  {
    nativeObject = null;
    objNum = 0;
    AllocateNativeRoamingStateRecord(createFrom);
    // This is reached only if allocation completed; objNum later names any stack-trace file for
    // this wrapper.
    objNum = Converters.IncrementUnmanagedCount(this, Converters.nsn());
  }
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool IsNativeRoamingStateRecordNull ()
  {
    return nativeObject == null;
  }

  public unsafe Garrimex.Util.NativeRoamingStateRecord* GetRoamingStateRecordPointer ()
  {
    var p = nativeObject;

    // An empty wrapper raises an exception here instead of passing a null pointer back.
    if (p == null)
      throw new NullReferenceException();

    return p;
  }
  private void ReleaseOnFinalize()
  {
    // The trace is saved only when nsn() is true and flag value 128 appears in saveStackTrace.
    if (Converters.nsn() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
    {
      Converters.SaveStackTraceToFile(objNum);
    }

    forceDispose();
  }

  private void ReleaseOnDispose()
  {
    if (Converters.nsn() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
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
     // Suppressing finalization after Dispose prevents ReleaseOnFinalize from invoking
     // forceDispose once more.
     GC.SuppressFinalize(this);
   }
}
}
