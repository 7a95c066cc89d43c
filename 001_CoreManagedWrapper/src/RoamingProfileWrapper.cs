/*
 * Wraps a native roaming profile behind IDisposable. The constructor allocates a new native object
 * built from createFrom via myu, then registers this wrapper with Converters and stores the
 * returned number in objNum. Dispose and finalization both end in forceDispose, optionally saving
 * a stack trace under objNum first.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
public unsafe partial class RoamingProfileWrapper : IDisposable
{
  protected unsafe void AllocateNativeRoamingProfile (Garrimex.Util.NativeRoamingProfile* createFrom)
  {
    {
      // If myu throws after this allocation, the catch block frees the block with the count given
      // to @new and rethrows, so no partly built object is kept.
      Garrimex.Util.NativeRoamingProfile* createdNativeObject = (Garrimex.Util.NativeRoamingProfile*)Module1.@new(28);
      Garrimex.Util.NativeRoamingProfile* resVal;
      try
      {
        resVal = createdNativeObject != null ? Module1.myu(createdNativeObject, createFrom) : null;
      }
      catch
      {
        Module1.delete(createdNativeObject, 28);

        throw;
      }
      // A null block from @new leaves nativeObject null without calling myu.
      nativeObject = resVal;
    }
  }
  protected unsafe Garrimex.Util.NativeRoamingProfile* nativeObject;
  protected long objNum;
  public	RoamingProfileWrapper (Garrimex.Util.NativeRoamingProfile* createFrom)
  {
    nativeObject = null;
    objNum = 0;
    AllocateNativeRoamingProfile(createFrom);
    // Registration follows a successful allocation, so an exception from myu leaves nothing
    // counted.
    objNum = Converters.IncrementUnmanagedCount(this, Converters.nsm());
  }
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe bool IsNativeRoamingProfileNull ()
  {
    return nativeObject == null;
  }

  public unsafe Garrimex.Util.NativeRoamingProfile* GetRoamingProfilePointer ()
  {
    var p = nativeObject;

    // The method throws instead of returning a null pointer to the caller.
    if (p == null)
      throw new NullReferenceException();

    return p;
  }
  private void ReleaseOnFinalize()
  {
    // The trace is saved only if nsm() returns true and flag value 128 is set in saveStackTrace.
    if (Converters.nsm() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
    {
      Converters.SaveStackTraceToFile(objNum);
    }

    forceDispose();
  }

  private void ReleaseOnDispose()
  {
    if (Converters.nsm() && Converters.saveStackTrace.HasFlag((StackTraceInterest)128))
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
     // The finalizer is suppressed after an explicit dispose so that forceDispose is not reached
     // twice.
     GC.SuppressFinalize(this);
   }
}
}
