#pragma warning disable 1591

using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >_ObjectReferenceWrapper
/// used for proper two directional linking of managed and unmanaged objects
/// </summary>
internal unsafe class StateRecordHolder2
{
  public unsafe Garrimex.Util.NativeEventArgs* nativeReference;
  public StateRecordHolder2(Garrimex.Util.NativeEventArgs* obj)
  {
    // The pointer is stored unchecked. Null is accepted and only fails later where it is
    // dereferenced.
    nativeReference = obj;
  }
  
}
}
