#pragma warning disable 1591

using Enums = DotNetApiInterface.Enums;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// Structure that holds a managed eventsink delegate pointer<br></br>
/// and a reference to the same instance seen by the GC<br></br>
/// to prevent GC collection from removing the instance completely.<br></br>
/// Also makes a proper delaton cleanup possible when the native delegate 
/// calls the destructDelegate<br></br>
/// <br></br>
/// Contains:<br></br>
/// <ul>
/// <li>Void call(WStateRecord_void_AuthState_AAuthHandlerData_Void_AAuthHandler_ALLREF* nativeRecord)        calls the stored managed delegate </li>
/// <li>Void destruct()        Used to destruct the object</li>
/// <li>GCHandle thisHandle        GCSafe handle of this object</li>
/// <li>TEventDelegate<IStateRecord<AuthState, AAuthHandlerData> > realDelegate        </li>
/// </ul>
/// </summary>
internal unsafe partial class StateDelegateBridge
{
  public delegate void DestructDelegate();
  public delegate void CallDelegate(Garrimex.Util.NativeEventArgs* nativeRecord);
  private TEventDelegate<IStateRecord<Enums.AuthState, AAuthHandlerData>> realDelegate;
  private GCHandle thisHandle;
  private DestructDelegate destructDelegate;
  private CallDelegate callDelegate;
  private void destruct ()
  {
    realDelegate = null;
    // Free throws InvalidOperationException on a handle that is already freed, so destruct must
    // run at most once per bridge.
    thisHandle.Free();
  }

  public	StateDelegateBridge (TEventDelegate<IStateRecord<Enums.AuthState, AAuthHandlerData>> realDel)
  {
    realDelegate = realDel;
    // The handle keeps this bridge reachable until destruct frees it, even with no other managed
    // reference.
    GCHandle p = GCHandle.Alloc(this);
    thisHandle = p;
    // Both delegate instances are held in fields so they stay alive as long as the bridge does.
    destructDelegate = destruct;
    callDelegate = call;
  }
  
}
}
