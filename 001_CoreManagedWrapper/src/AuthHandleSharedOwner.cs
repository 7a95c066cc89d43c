/*
 * Shared owner of an auth handle. The constructor only passes the native pointer on to
 * AuthHandleWrapper, which copies the native object and registers this wrapper.
 */
#pragma warning disable 1591

using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Garrimex::WConstAuthHandler_OwnerWrapper
/// </summary>
public unsafe partial class AuthHandleSharedOwner : AuthHandleWrapper, ISharedOwner<IConstAuthHandler, IAuthHandler>
{
  public	AuthHandleSharedOwner (Garrimex.Util.NativeAuthHandle* p) : base(p)
  {
  }
}
}
