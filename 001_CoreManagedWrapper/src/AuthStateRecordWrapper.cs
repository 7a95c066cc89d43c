/*
 * Wraps a native auth state record for managed callers. Construction copies the native record
 * given as createFrom into newly allocated memory, then registers the wrapper with Converters,
 * storing the returned number in objNum. Dispose(true) and the finalizer follow the same path: an
 * optional stack-trace dump keyed by objNum, then forceDispose.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
public unsafe partial class AuthStateRecordWrapper : IDisposable
{
  protected unsafe void AllocateNativeAuthStateRecord (Garrimex.Util.NativeAuthStateRecord* createFrom)
  {
    {
      // mwt initialises the block allocated here. On an exception the block goes back through
      // delete with the same count used for @new, and the exception propagates unchanged.
      Garrimex.Util.NativeAuthStateRecord* createdNativeObject = (Garrimex.Util.NativeAuthStateRecord*)Module1.@new(40);
      Garrimex.Util.NativeAuthStateRecord* resVal;
      try
      {
        resVal = createdNativeObject != null ? Module1.mwt(createdNativeObject, createFrom) : null;
      }
      catch
      {
        Module1.delete(createdNativeObject, 40);

        throw;
      }
      // A null result from @new skips mwt and leaves nativeObject null.
      nativeObject = resVal;
    }
  }
  protected unsafe Garrimex.Util.NativeAuthStateRecord* nativeObject;
  protected long objNum;
  public	AuthStateRecordWrapper (Garrimex.Util.NativeAuthStateRecord* createFrom)
  {
    nativeObject = null;
    objNum = 0;
    AllocateNativeAuthStateRecord(createFrom);
    // This is reached only after allocation succeeded; the returned number ties later stack-trace
    // files to this wrapper.
    objNum = Converters.IncrementUnmanagedCount(this, Converters.nsf());
  }
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool IsNativeAuthStateRecordNull ()
  {
    return nativeObject == null;
  }

  public unsafe Garrimex.Util.NativeAuthStateRecord* GetAuthStateRecordPointer ()
  {
    var p = nativeObject;

    // An empty wrapper raises an exception here rather than returning null.
    if (p == null)
      throw new NullReferenceException();

    return p;
  }
  private void ReleaseOnFinalize()
  {
    // Both conditions must hold: nsf() must return true and flag value 128 must be set in
    // saveStackTrace.
    if (Converters.nsf() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
    {
      Converters.SaveStackTraceToFile(objNum);
    }

    forceDispose();
  }

  private void ReleaseOnDispose()
  {
    if (Converters.nsf() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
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
     // After an explicit dispose the finalizer is suppressed, so forceDispose is not reached a
     // second time through ReleaseOnFinalize.
     GC.SuppressFinalize(this);
   }
}
}
