/*
 * Shared owner of a user handle. The constructor passes the native pointer to UserHandleWrapper,
 * which copies the native object and registers this wrapper.
 */
#pragma warning disable 1591

using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Garrimex::WConstUserHandler_OwnerWrapper
/// </summary>
public unsafe partial class UserHandleSharedOwner : UserHandleWrapper, ISharedOwner<IConstUserHandler, IUserHandler>
{
  public	UserHandleSharedOwner (Garrimex.Util.NativeUserHandle* p) : base(p)
  {
  }
}
}
