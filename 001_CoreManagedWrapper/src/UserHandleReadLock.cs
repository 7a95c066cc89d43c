/*
 * Read-lock wrapper over a read-only user handle. A forced dispose lowers the read-lock count in
 * Converters and then performs the base release.
 */
#pragma warning disable 1591

using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Garrimex::WConstUserHandlerReadLock_ObjectCounted
/// </summary>
internal unsafe partial class UserHandleReadLock : ReadOnlyUserHandleWrapper, ILockedObject<IConstUserHandler>
{
  private IConstSharedOwner<IConstUserHandler> owner;
  public override void forceDispose ()
   {
    Converters.DecrementReadLockCount();
    base.forceDispose();
   }
  
}
}
