/*
 * Write-lock wrapper over a writable user handle. A forced dispose lowers the write-lock count in
 * Converters before the base release runs.
 */
#pragma warning disable 1591

using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Garrimex::WUserHandlerWriteLock_ObjectCounted
/// </summary>
internal unsafe partial class UserHandleWriteLock : WritableUserHandleWrapper, ILockedObject<IUserHandler>
{
  private ISharedOwner<IConstUserHandler, IUserHandler> owner;
  public override void forceDispose ()
   {
    Converters.DecrementWriteLockCount();
    base.forceDispose();
   }
  
}
}
