/*
 * Read-lock wrapper over a read-only auth handle. A forced dispose first lowers the read-lock
 * count in Converters and then runs the base release.
 */
#pragma warning disable 1591

using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Garrimex::WConstAuthHandlerReadLock_ObjectCounted
/// </summary>
internal unsafe partial class AuthHandleReadLock : ReadOnlyAuthHandleWrapper, ILockedObject<IConstAuthHandler>
{
  private IConstSharedOwner<IConstAuthHandler> owner;
  public override void forceDispose ()
   {
    Converters.DecrementReadLockCount();
    base.forceDispose();
   }
  
}
}
