/*
 * Write-lock wrapper over a writable auth handle. A forced dispose lowers the write-lock count in
 * Converters before the base release runs.
 */
#pragma warning disable 1591

using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Garrimex::WAuthHandlerWriteLock_ObjectCounted
/// </summary>
internal unsafe partial class AuthHandleWriteLock : WritableAuthHandleWrapper, ILockedObject<IAuthHandler>
{
  private ISharedOwner<IConstAuthHandler, IAuthHandler> owner;
  public override void forceDispose ()
   {
    Converters.DecrementWriteLockCount();
    base.forceDispose();
   }
  
}
}
