/*
 * Holds a raw native pointer to a roaming state base object. The constructor stores the pointer
 * exactly as given, with no null check, so nativeReference may be null.
 */
#pragma warning disable 1591

using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Util::Interface<Garrimex::IWConstRoamingProfileHandler, Garrimex::API::RoamingProfileHandler, Util::DISABLE_COPY> ::SafeInterfaceManagedWrapper
/// </summary>
internal unsafe class RoamingStateRecordHolder
{
  public unsafe Garrimex.Util.NativeRoamingStateBase* nativeReference;
  public RoamingStateRecordHolder(Garrimex.Util.NativeRoamingStateBase* obj)
  {
    nativeReference = obj;
  }
  
}
}
