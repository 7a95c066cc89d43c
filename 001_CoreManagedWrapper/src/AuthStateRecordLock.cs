/*
 * Read-lock wrapper over an auth state record. A forced dispose decrements the read-lock count in
 * Converters and then lets the base wrapper release.
 */
#pragma warning disable 1591

using Enums = DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
internal unsafe partial class AuthStateRecordLock : AuthStateRecordWrapper, ILockedObject<IStateRecord<Enums.AuthState, AAuthHandlerData>>
{
  private IConstSharedOwner<IStateRecord<Enums.AuthState, AAuthHandlerData>> owner;
  public override void forceDispose ()
   {
    Converters.DecrementReadLockCount();
    base.forceDispose();
   }
  
}
}
